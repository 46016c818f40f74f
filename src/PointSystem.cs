using UnityEngine;

/// <summary>
/// Close-overtake bonus: the first time the player car gets ahead of this object, marks it passed
/// and, if it went by less than 4 units to the side, adds 1 to 4 points, more for a closer pass,
/// with a floating point text and a sound.
/// </summary>
[System.Serializable]
public class PointSystem : MonoBehaviour
{
	public Font pointTextFont;
	public Material pointFontMaterial;
	public AudioClip pointAudio;
	private isPassed passed;
	private Scoreboard scoreScript;
	
	public virtual void Start ()
	{
		// The vehicle is reused with a new PointSystem each time, so its flag is cleared here.
		passed = gameObject.GetComponent<isPassed>();
		if(!passed)
			passed = gameObject.AddComponent<isPassed>();
		passed.em = false;
	}
	
	public virtual void Update ()
	{
		Transform playerCar = GameObject.FindWithTag("PlayerCar").transform;
		if(!passed.em && playerCar.position.z > transform.position.z)
		{
			passed.em = true;
			float sideGap = Mathf.Abs(playerCar.position.x - transform.position.x);
			if(sideGap < 4)
			{
				// One point for each whole unit closer than 4: a gap of 0.5 earns 4, of 3.5 earns 1.
				int earnedPoints = 4 - (int)sideGap;
				scoreScript = (Scoreboard)playerCar.GetComponent(typeof(Scoreboard));
				scoreScript.points = scoreScript.points + earnedPoints;
				
				GameObject pointText = new GameObject("Point Text");
				pointText.transform.position = transform.position + Vector3.up * 2;
				TextMesh textMesh = (TextMesh)pointText.AddComponent(typeof(TextMesh));
				MeshRenderer meshRenderer = (MeshRenderer)pointText.AddComponent(typeof(MeshRenderer));
				textMesh.font = pointTextFont;
				meshRenderer.material = pointFontMaterial;
				meshRenderer.castShadows = false;
				meshRenderer.receiveShadows = false;
				textMesh.text = "+" + earnedPoints;
				textMesh.characterSize = 0.1f;
				pointText.AddComponent(typeof(GameObjectOneSecondDetsroy));
				
				// The sound gets its own object under AudioPosition, removed after its clip.
				Transform audioPosition = GameObject.FindWithTag("AudioPosition").transform;
				GameObject pointSound = new GameObject("Point_Audio");
				pointSound.transform.position = audioPosition.position;
				pointSound.transform.parent = audioPosition;
				AudioSource pointAudioSource = (AudioSource)pointSound.AddComponent(typeof(AudioSource));
				pointAudioSource.playOnAwake = false;
				pointAudioSource.loop = false;
				pointAudioSource.clip = pointAudio;
				pointAudioSource.Play();
				pointSound.AddComponent(typeof(AudioDestroy));
			}
		}
	}
}
