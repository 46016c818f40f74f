/*
 * Drives the player car from on-screen touch pedals and draws its nitro and reverse gauges. Start
 * caches the pixel rectangles of the tagged gas, reverse and nitro pedal textures. Update
 * hit-tests each touch against those rectangles and sets gasPower, the nitro flag and the
 * acceleration multiplier, and it refills or drains the nitro fill. FixedUpdate then resizes the
 * two gauge bars and pushes the car forward through each grounded wheel. The pedal textures must
 * exist under their tags before Start runs, because each lookup is used without a null check.
 */
using System;
using UnityEngine;

[Serializable]
public class Acceleration : MonoBehaviour
{
	/// <summary>
	/// Given in the Inspector and rescaled once in Start by
	/// Convert_Miles_Per_Hour_To_Meters_Per_Second; the rescaled value is what other scripts read
	/// from this component.
	/// </summary>
	public float topSpeed = 1250f;

	public AudioClip NOS_Sound;

	public float[] gearRatio;

	public int currentGear;

	public Texture2D NOS_Hover;

	public Texture2D pedal_Hover;

	public Texture2D reverse_Hover;

	public Texture2D NOS_Normal;

	public Texture2D pedal_Normal;

	public Texture2D reverse_Normal;

	[HideInInspector]
	public float maxRPM = 100f;

	public float minRPM = 50f;

	public GUIStyle gasPedalStyle;

	public float acceleration = 90f;

	public AudioClip slipSound;

	private float currentMotorTorque;

	private float currentDrag;

	private float currentAcceleration;

	/// <summary>
	/// Nitro charge, measured in pixels because FixedUpdate uses it directly as the width of the
	/// fill bar.
	/// </summary>
	private float NOS_fill;

	private AudioSource slipAudio;

	/// <summary>
	/// Throttle set by Update: 1 for the gas pedal, -0.5 while reversing, 0 otherwise; FixedUpdate
	/// multiplies the drive force by it.
	/// </summary>
	[HideInInspector]
	public float gasPower;

	private bool reverse;

	private bool NOS;

	private Rect gasPedal_Rect;

	private Vector2 posTest;

	/// <summary>
	/// Seconds spent reversing, held between 0 and about 3: it rises while reverse is held and
	/// falls while gas is held.
	/// </summary>
	private float counter;

	private float NOScounter;

	private Vector2 gasPedalPos;

	private Vector2 camPos;

	private Vector2 reversePedalPos;

	private Vector2 NOS_Size;

	private float xSize;

	private float ySize;

	private float cam_xSize;

	private float cam_ySize;

	private float nos_xPos;

	private float nos_yPos;

	private float NOS_amount;

	private Rect newNOS_Rect;

	private Rect newReversePedal_Rect;

	private Rect newGasPedal_Rect;

	private Rect cam_Rect;

	private Rect newNOS2_Rect;

	private Vector3 dir;

	private GUITexture gasPedal_GUITexture;

	private GUITexture cam_GUITexture;

	private GUITexture reversePedal_GUITexture;

	private GUITexture NOS_GUITexture;

	private float reversePedal_width;

	private float reversePedal_height;

	private float reverse_amount;

	private bool forwardMove;

	private bool reverseMove;

	private int imageCount;

	private Texture2D newImage;

	public virtual void Start()
	{
		// With the default of 1250 this gives 1250 * 0.5564 = 695.5.
		topSpeed = Convert_Miles_Per_Hour_To_Meters_Per_Second(topSpeed);
		currentDrag = rigidbody.drag;
		// Keeps the base acceleration so the nitro boost in Update can be undone.
		currentAcceleration = acceleration;
		// A separate source for the tyre slip clip, set to play once per trigger.
		slipAudio = ((AudioSource)gameObject.AddComponent(typeof(AudioSource)));
		slipAudio.playOnAwake = false;
		slipAudio.loop = false;
		slipAudio.clip = slipSound;
		currentMotorTorque = rigidbody.velocity.magnitude;
		gasPedal_GUITexture = (GUITexture)GameObject.FindWithTag("Gas_Pedal").GetComponent(typeof(GUITexture));
		gasPedalPos.x = gasPedal_GUITexture.pixelInset.x;
		gasPedalPos.y = gasPedal_GUITexture.pixelInset.y;
		xSize = gasPedal_GUITexture.pixelInset.width;
		ySize = gasPedal_GUITexture.pixelInset.height;
		reversePedal_GUITexture = (GUITexture)GameObject.FindWithTag("Reverse_Pedal").GetComponent(typeof(GUITexture));
		reversePedalPos.x = reversePedal_GUITexture.pixelInset.x;
		reversePedalPos.y = reversePedal_GUITexture.pixelInset.y;
		reversePedal_width = reversePedal_GUITexture.pixelInset.width;
		reversePedal_height = reversePedal_GUITexture.pixelInset.height;
		NOS_GUITexture = (GUITexture)GameObject.FindWithTag("NOS").GetComponent(typeof(GUITexture));
		nos_xPos = NOS_GUITexture.pixelInset.x;
		nos_yPos = NOS_GUITexture.pixelInset.y;
		NOS_Size.x = NOS_GUITexture.pixelInset.width;
		NOS_Size.y = NOS_GUITexture.pixelInset.height;
		// Pedal hit areas are fixed at Start, so later changes to the textures' pixelInset do not
		// move the touch areas.
		newGasPedal_Rect = new Rect(gasPedalPos.x, gasPedalPos.y, xSize, ySize);
		cam_Rect = new Rect(camPos.x, camPos.y, xSize, ySize);
		newReversePedal_Rect = new Rect(reversePedalPos.x, reversePedalPos.y, reversePedal_width, reversePedal_height);
		newNOS_Rect = new Rect(nos_xPos, nos_yPos, NOS_Size.x, NOS_Size.y);
	}

	public virtual float Convert_Miles_Per_Hour_To_Meters_Per_Second(float value)
	{
		// Multiplies by a fixed factor, so the result scales linearly with the input.
		return value * 0.5564f;
	}

	public virtual void FixedUpdate()
	{
		// Turning the object's own forward into local space gives roughly (0, 0, 1); x and y are
		// zeroed below, leaving a purely forward push.
		dir = transform.InverseTransformDirection(transform.forward);
		float @float = PlayerPrefs.GetFloat("handling");
		Wheel[] wheels = ((WheelSetup)gameObject.GetComponent(typeof(WheelSetup))).wheels;
		// Drag grows with the square root of speed, e.g. 25 m/s gives 5 * 0.09 = 0.45.
		currentDrag = Mathf.Sqrt(rigidbody.velocity.magnitude) * 0.09f;
		float width = ((GUITexture)GameObject.FindWithTag("NOS_Strip").GetComponent(typeof(GUITexture))).pixelInset.width;
		// The reverse bar shrinks 31 px per second of reverse used, e.g. width 100 and counter 1
		// gives 69, and it reaches 0 at about 3.2 s.
		reverse_amount = Mathf.Clamp(width - counter * 31f, 0f, width);
		// The nitro bar is capped at the strip's width even though the fill itself can grow beyond
		// it.
		float a = Mathf.Clamp(NOS_fill, 0f, width);
		Rect pixelInset = ((GUITexture)GameObject.FindWithTag("NOS_Fill").GetComponent(typeof(GUITexture))).pixelInset;
		pixelInset.width = a;
		((GUITexture)GameObject.FindWithTag("NOS_Fill").GetComponent(typeof(GUITexture))).pixelInset = pixelInset;
		float val = reverse_amount;
		Rect pixelInset2 = ((GUITexture)GameObject.FindWithTag("Reverse_Fill").GetComponent(typeof(GUITexture))).pixelInset;
		pixelInset2.width = val;
		((GUITexture)GameObject.FindWithTag("Reverse_Fill").GetComponent(typeof(GUITexture))).pixelInset = pixelInset2;
		rigidbody.drag = currentDrag;
		dir.x = 0f;
		dir.y = 0f;
		WheelHit hit = default(WheelHit);
		for (int i = 0; i < wheels.Length; i++)
		{
			if (!wheels[i].collider.GetGroundHit(out hit))
			{
				continue;
			}
			// Slip sound starts when sideways slip exceeds 6.5 in either direction, but not while
			// nitro is active or the clip is already playing.
			if (!(Mathf.Abs(hit.sidewaysSlip) <= 6.5f) && !slipAudio.isPlaying && !NOS)
			{
				slipAudio.Play();
			}
			// Wheel spin per physics step in degrees is 1.5 times speed, capped at 45, e.g. 20 m/s
			// gives 30 degrees.
			float num = Mathf.Clamp(rigidbody.velocity.magnitude * 1.5f, 0f, 45f);
			if (!reverse)
			{
				wheels[i].wheelGraphic.Rotate(Vector3.right * num);
			}
			else
			{
				wheels[i].wheelGraphic.Rotate(-Vector3.right * num);
			}
			// Normalising afterwards brings the length back to 1, so this division can only change
			// the sign of the push when the wheel's forward z is negative.
			dir.z /= hit.forwardDir.z;
			dir = dir.normalized;
			// The force is applied once per grounded wheel, so the total grows with the number of
			// wheels on the ground. Example per wheel at full gas: 695.5 * (90 * 5 gears / ratio
			// 2.5) = 125190, so a lower ratio gives a larger push.
			rigidbody.AddRelativeForce(dir * (topSpeed * (acceleration * (float)gearRatio.Length / gearRatio[currentGear])) * gasPower);
		}
	}

	public virtual void Update()
	{
		// Touches are handled in order, so the last touch in the list decides the pedal state, and
		// a touch outside every pedal resets everything.
		for (int i = 0; i < Input.touchCount; i++)
		{
			// A touch that has ended or been cancelled never counts as inside a pedal, so it falls
			// through to the reset branch.
			if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled || !newGasPedal_Rect.Contains(Input.GetTouch(i).position))
			{
				if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled || !newReversePedal_Rect.Contains(Input.GetTouch(i).position))
				{
					if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled || !newNOS_Rect.Contains(Input.GetTouch(i).position))
					{
						// Releasing everything clears the throttle and nitro and restores the base
						// acceleration and textures.
						forwardMove = false;
						reverseMove = false;
						((AudioSource)gameObject.GetComponent(typeof(AudioSource))).Stop();
						((AudioSource)gameObject.GetComponent(typeof(AudioSource))).clip = slipSound;
						gasPower = 0f;
						NOS = false;
						gasPedal_GUITexture.texture = pedal_Normal;
						reversePedal_GUITexture.texture = reverse_Normal;
						NOS_GUITexture.texture = NOS_Normal;
						acceleration = currentAcceleration;
					}
					else
					{
						NOS_GUITexture.texture = NOS_Hover;
						// Nitro needs a positive fill; with an empty tank the button shows its
						// hover state but gives no boost.
						if (!(NOS_fill <= 0f))
						{
							NOS = true;
							// With the default base of 90 this raises acceleration to 162.
							acceleration = currentAcceleration * 1.8f;
							if (!((AudioSource)gameObject.GetComponent(typeof(AudioSource))).isPlaying)
							{
								((AudioSource)gameObject.GetComponent(typeof(AudioSource))).clip = NOS_Sound;
								((AudioSource)gameObject.GetComponent(typeof(AudioSource))).Play();
							}
						}
						else
						{
							((AudioSource)gameObject.GetComponent(typeof(AudioSource))).Stop();
							((AudioSource)gameObject.GetComponent(typeof(AudioSource))).clip = slipSound;
							acceleration = currentAcceleration;
						}
					}
				}
				else
				{
					reverseMove = true;
					reversePedal_GUITexture.texture = reverse_Hover;
					// Reverse works only while gas is not also held and fewer than 3 seconds of
					// reverse have been used; after that the throttle stays at 0.
					if (!forwardMove && !(counter >= 3f))
					{
						gasPower = -0.5f;
						counter += Time.deltaTime;
					}
					else
					{
						gasPower = 0f;
					}
				}
			}
			else
			{
				gasPedal_GUITexture.texture = pedal_Hover;
				gasPower = 1f;
				forwardMove = true;
				// Holding gas gives back reverse time, but only while reverse is not also held.
				if (!reverseMove && !(counter <= 0f))
				{
					counter -= Time.deltaTime;
				}
			}
		}
		int @int = PlayerPrefs.GetInt("ActiveCar");
		float num;
		if (!NOS)
		{
			// The refill cap follows screen height, e.g. 1080 / 7.5 = 144 px.
			num = Screen.height / 7.5f;
			// Each active car index refills at its own rate: 1, 18 or 8 px per second; other
			// indices get no refill.
			if (Mathf.Approximately(@int, 0f))
			{
				if (!(NOS_fill >= num))
				{
					NOS_fill += Time.deltaTime;
				}
			}
			else if (Mathf.Approximately(@int, 1f))
			{
				if (!(NOS_fill >= num))
				{
					NOS_fill += Time.deltaTime * 18f;
				}
			}
			else if (Mathf.Approximately(@int, 2f) && !(NOS_fill >= num))
			{
				NOS_fill += Time.deltaTime * 8f;
			}
		}
		else if (!(NOS_fill <= 0f))
		{
			// While nitro is on the fill drains at 18 px per second, and it can dip slightly below
			// zero before the next check.
			NOS_fill -= Time.deltaTime * 18f;
		}
	}

	public virtual void UpdateGear()
	{
		// Estimated rpm is speed * 0.45 * current gear ratio, e.g. 300 * 0.45 * 1 = 135.
		float num = currentMotorTorque * 0.45f * gearRatio[currentGear];
		// Shifts up at or above maxRPM unless already in top gear, and down at or below minRPM
		// unless in first gear; both checks run on every call.
		if (!(num < maxRPM) && currentGear < gearRatio.Length - 1)
		{
			currentGear++;
		}
		if (!(num > minRPM) && currentGear > 0)
		{
			currentGear--;
		}
	}
}
