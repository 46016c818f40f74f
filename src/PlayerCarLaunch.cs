/*
 * Spawns the chosen player car unless one tagged PlayerCar already exists, then wires its crash
 * check to the audio position.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerCarLaunch : MonoBehaviour
{
	public Transform[] playerCars;

	private Vector3 pos;

	public Transform audioPosition;

	public Transform sunTrans;

	public PlayerCarLaunch()
	{
		pos = new Vector3((float)0, (float)0, (float)0);
	}

	public virtual void Start()
	{
		// GetInt returns 0 when the key is unset, so the first prefab is used. An index past the
		// array end throws at Instantiate.
		int num = PlayerPrefs.GetInt("ActiveCar");

		if (!(bool)GameObject.FindWithTag("PlayerCar")) {

			pos.z = 10;
			Transform transform = (Transform)UnityEngine.Object.Instantiate(playerCars[num], pos, Quaternion.identity);
			Handling handling = (Handling)transform.gameObject.GetComponent(typeof(Handling));
			CrashCheck crashCheck = (CrashCheck)transform.gameObject.GetComponent(typeof(CrashCheck));
			crashCheck.audioPosition = audioPosition;
			// The tag makes later PlayerCar lookups find this car, including this check on the
			// next Start.
			transform.gameObject.tag = "PlayerCar";
		}
	}
}
