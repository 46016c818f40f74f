/*
 * Shows wheel dust under certain conditions. The wheel must be grounded, a dust-layer surface must
 * lie within 10 units below the contact, and the player car must be faster than 10. The dust stops
 * below that speed and is deactivated off the dust layer or in the air. Start clones the dust
 * prefab as an inactive child of the wheel.
 */
using UnityEngine;

public class Dust : MonoBehaviour 
{
	public LayerMask dustLayerMask;
	public AudioClip gravelSound;
	public GameObject dust;
	
	public GameObject newDust;
	
	void Start()
	{
		newDust = Instantiate(dust, transform.position, Quaternion.identity) as GameObject;
		newDust.transform.parent = transform;
		
		newDust.active = false;
	}
	
	void FixedUpdate()
	{
		WheelCollider wCollider = gameObject.GetComponent(typeof(WheelCollider)) as WheelCollider;
		
		// Speed comes from the object tagged PlayerCar, not from this wheel, so that object must
		// exist and have a rigidbody.
		float velocity = GameObject.FindWithTag("PlayerCar").rigidbody.velocity.magnitude;
		WheelHit hit;
		
		if(wCollider.GetGroundHit(out hit))
		{
			Vector3 hitPos = hit.point;
			
			GameObject go = null;
									
			if(Physics.Raycast(hitPos, -Vector3.up,10, dustLayerMask))
			{
				if(velocity > 10)
				{					
					// The first activation starts the particles. After that, they restart only if
					// they have stopped.
					if(!newDust.activeInHierarchy)
					{
						newDust.active = true;
						
						(newDust.GetComponent(typeof(ParticleSystem)) as ParticleSystem).Play();
					}
					else
					{
						if(!(newDust.GetComponent(typeof(ParticleSystem)) as ParticleSystem).isPlaying)
							(newDust.GetComponent(typeof(ParticleSystem)) as ParticleSystem).Play();
					}
				}
				else
				{					
					(newDust.GetComponent(typeof(ParticleSystem)) as ParticleSystem).Stop();
				}
			}
			else
			{
				newDust.active = false;
			}
		}
		else
		{
			newDust.active = false;
		}
	}
}
