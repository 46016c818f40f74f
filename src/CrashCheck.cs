/*
 * Watches the car for crashes and raises the crash screen. Hard impacts play a crash sound. Three
 * seconds of touching a concrete or cash barrier, or of being tipped over or turned away from
 * world forward, add a CrashGUI component to this object, hand it the styles and jump images, and
 * disable Acceleration. The GetComponent check keeps the crash screen to one. Start must create
 * the audio source before any collision, because both collision handlers use it.
 */
using UnityEngine;

public class CrashCheck : MonoBehaviour 
{
	public GUIStyle crashDefaultGUIStyle;
	public GUIStyle crashButtonGUIStyle;
	public GUIStyle crashCashGUIStyle;
	public GUIStyle shengAlertStyle;
	public GUIStyle englishAlertStyle;
	public LayerMask dynamic_OBJ_LayerMask;
	public AudioClip crashSound;
	
	private AudioSource crashAudioSource;
	
	/// <summary>
	/// Seconds spent tipped over or facing away. The two checks share this one timer, so time in
	/// either adds up, and it resets only when the car is upright and facing forward.
	/// </summary>
	private float counter;
	
	private Vector3 dir;
	private Vector3 upDir;

	[HideInInspector] public Texture2D[] jumpImages;
	[HideInInspector] public Transform audioPosition;
	
	void Start() 
	{
		// The sound object is parented to audioPosition so it follows that transform.
		// audioPosition is hidden in the inspector, so it must be set before Start runs.
		GameObject crashGO = new GameObject("Crash Sound");
		crashGO.transform.position = audioPosition.position;
		crashGO.transform.parent = audioPosition;
		crashAudioSource = crashGO.AddComponent(typeof(AudioSource)) as AudioSource;
		crashAudioSource.loop = false;
		crashAudioSource.playOnAwake = false;
		crashAudioSource.clip = crashSound;
		// An unset effects_volume key reads as 0, which leaves the crash sound silent.
		crashAudioSource.volume = PlayerPrefs.GetFloat("effects_volume");
	}
	
	private bool collided = false;
	
	void OnCollisionEnter(Collision collision) 
	{
		// A rigidbody hit above 20 returns early, so the side-barrier check below is skipped. It
		// plays the sound only if the other object is not tagged CashBarrier.
		if(collision.rigidbody)
		{			
			if(collision.relativeVelocity.magnitude > 20)
			{
				if(!collision.gameObject.CompareTag("CashBarrier"))
					crashAudioSource.Play();
				
				return;
			}
		}
		
		// Hits on non-rigidbodies, and slower rigidbody hits, reach this check. A SideBarrier
		// needs a relative speed above 43, and a sound that is still playing is not restarted.
		if(collision.gameObject.CompareTag("SideBarrier") && !crashAudioSource.isPlaying)
		{
			if(collision.relativeVelocity.magnitude > 43)
			{
				crashAudioSource.Play();
			}
		}
	}
	
	private float counter2 = 0;
	private Vector3 fwrdDir;
	
	CrashGUI crashScreen;
	
	void OnCollisionStay(Collision collision)
	{
		if(collision.gameObject.CompareTag("Concrete_Barrier") || collision.gameObject.CompareTag("CashBarrier"))
		{
			// Contact time with a barrier adds up frame by frame, and any stay with another tag
			// resets it. At 60 fps, about 180 frames of contact are needed.
			if(counter2 < 3)
				counter2 += Time.deltaTime;
			else if(!gameObject.GetComponent(typeof(CrashGUI)))
			{
				crashScreen = gameObject.AddComponent(typeof(CrashGUI)) as CrashGUI;
				crashScreen.jumpImages = jumpImages;
				crashScreen.defaultStyle = crashDefaultGUIStyle;
				crashScreen.buttonStyle = crashButtonGUIStyle;
				crashScreen.crashCashGUIStyle = this.crashCashGUIStyle;
				crashScreen.shengAlertStyle = shengAlertStyle;
				crashScreen.englishAlertStyle = englishAlertStyle;
				(gameObject.GetComponent(typeof(Acceleration)) as Acceleration).enabled = false;
			}
		}
		else
			counter2 = 0;
	}
	
	private WheelHit hit;
	private Wheel[] wheels;
	
	void Update()
	{
		// WheelSetup must be on this object. Otherwise the cast gives null and the .wheels access
		// throws.
		wheels = (gameObject.GetComponent(typeof(WheelSetup)) as WheelSetup).wheels;
		
		upDir = transform.TransformDirection(Vector3.up);
		fwrdDir = transform.TransformDirection(Vector3.forward);
		
		// Font size is 4% of the screen width, so a 1280-pixel-wide screen gives 51.
		crashCashGUIStyle.fontSize = (int)(Screen.width * 0.04f);	
		
		// An up vector with y below 0.4 means the roof is tilted more than about 66 degrees from
		// vertical.
		if(upDir.y < 0.4f)
		{
			if(counter < 3)
				counter += Time.deltaTime;
			else if(!gameObject.GetComponent(typeof(CrashGUI)))
			{
				crashScreen = gameObject.AddComponent(typeof(CrashGUI)) as CrashGUI;
				crashScreen.jumpImages = jumpImages;
				crashScreen.defaultStyle = crashDefaultGUIStyle;
				crashScreen.buttonStyle = crashButtonGUIStyle;
				crashScreen.crashCashGUIStyle = this.crashCashGUIStyle;
				crashScreen.shengAlertStyle = shengAlertStyle;
				crashScreen.englishAlertStyle = englishAlertStyle;
				(gameObject.GetComponent(typeof(Acceleration)) as Acceleration).enabled = false;
			}
		}
		else
		{			
			// An upright car whose forward z is below 0.1 is pointing sideways or backwards along
			// world z.
			if(fwrdDir.z < 0.1f)
			{
				if(counter < 3)
					counter += Time.deltaTime;
				else if(!gameObject.GetComponent(typeof(CrashGUI)))
				{
					crashScreen = gameObject.AddComponent(typeof(CrashGUI)) as CrashGUI;
					crashScreen.jumpImages = jumpImages;
					crashScreen.defaultStyle = crashDefaultGUIStyle;
					crashScreen.buttonStyle = crashButtonGUIStyle;
					crashScreen.crashCashGUIStyle = this.crashCashGUIStyle;
					crashScreen.shengAlertStyle = shengAlertStyle;
					crashScreen.englishAlertStyle = englishAlertStyle;
					(gameObject.GetComponent(typeof(Acceleration)) as Acceleration).enabled = false;
				}
			}
			else
			{
				counter = 0;
			}
		}
	}
	
	void Main()
	{
		jumpImages = new Texture2D[10];
	}
}
