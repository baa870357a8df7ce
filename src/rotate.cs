using System;
using UnityEngine;

[Serializable]
public class rotate : MonoBehaviour
{
	private int modeNow;

	public void Update()
	{
		if (!WallHitReloadLevel.enaReloadBox && !(TimerMinets.minutes >= 3f) && !WinToNextLevel.enaWinTimeStop && !HitDamagThing.enaHitDamagThing)
		{
			Vector3 vector;
			// Mode 0 points the transform's up axis against the tilt vector, with x mirrored and z
			// ignored.
			if (modeNow == 0)
			{
				vector = new Vector3(0f - Input.acceleration.x, Input.acceleration.y, 0f);
				transform.up = -vector.normalized;
			}
			float z;
			Vector3 eulerAngles;
			// Modes 1 and 2 pick a quadrant from the signs of x and y, compared against 0.001
			// rather than zero.
			if (modeNow == 1)
			{
				// Both tests use strict comparisons, so an axis exactly at 0.001 matches no branch
				// and the angle keeps its last value.
				if (Input.acceleration.x < 0.001f)
				{
					if (Input.acceleration.y < 0.001f)
					{
						// Gives 0 to -90 degrees; y of -0.5 gives -45.
						z = Mathf.Abs(Input.acceleration.y) * -90;
						eulerAngles = transform.eulerAngles;
						float num = (eulerAngles.z = z);
						Vector3 vector2 = (transform.eulerAngles = eulerAngles);
					}
				}
				if (Input.acceleration.x < 0.001f)
				{
					if (Input.acceleration.y > 0.001f)
					{
						float num2 = Input.acceleration.y * 90;
						Vector3 vector3 = transform.eulerAngles;
						float num3 = (vector3.z = num2);
						Vector3 vector4 = (transform.eulerAngles = vector3);
					}
				}
				if (Input.acceleration.x > 0.001f)
				{
					if (Input.acceleration.y < 0.001f)
					{
						// y of -0.5 gives -(0.75 * 180) = -135; y of 0 gives -180.
						float num4 = Mathf.Abs((Input.acceleration.y * 0.5f + 1f) * -180) * -1;
						Vector3 vector5 = transform.eulerAngles;
						float num5 = (vector5.z = num4);
						Vector3 vector6 = (transform.eulerAngles = vector5);
					}
				}
				if (Input.acceleration.x > 0.001f)
				{
					if (Input.acceleration.y > 0.001f)
					{
						// y of 0.5 gives 1.25 * -180 = -225, which Unity stores as 135.
						float num6 = (Input.acceleration.y * 0.5f + 1f) * -180;
						Vector3 vector7 = transform.eulerAngles;
						float num7 = (vector7.z = num6);
						Vector3 vector8 = (transform.eulerAngles = vector7);
					}
				}
			}
			// Mode 2 is mode 1 with the roles of x and y swapped.
			if (modeNow == 2)
			{
				if (Input.acceleration.y < 0.001f)
				{
					if (Input.acceleration.x < 0.001f)
					{
						float num8 = Mathf.Abs(Input.acceleration.x) * -90;
						Vector3 vector9 = transform.eulerAngles;
						float num9 = (vector9.z = num8);
						Vector3 vector10 = (transform.eulerAngles = vector9);
					}
				}
				if (Input.acceleration.y < 0.001f)
				{
					if (Input.acceleration.x > 0.001f)
					{
						float num10 = Input.acceleration.x * 90;
						Vector3 vector11 = transform.eulerAngles;
						float num11 = (vector11.z = num10);
						Vector3 vector12 = (transform.eulerAngles = vector11);
					}
				}
				if (Input.acceleration.y > 0.001f)
				{
					if (Input.acceleration.x < 0.001f)
					{
						float num12 = Mathf.Abs((Input.acceleration.x * 0.5f + 1f) * -180) * -1;
						Vector3 vector13 = transform.eulerAngles;
						float num13 = (vector13.z = num12);
						Vector3 vector14 = (transform.eulerAngles = vector13);
					}
				}
				if (Input.acceleration.y > 0.001f)
				{
					if (Input.acceleration.x > 0.001f)
					{
						float num14 = (Input.acceleration.x * 0.5f + 1f) * -180;
						Vector3 vector15 = transform.eulerAngles;
						float num15 = (vector15.z = num14);
						Vector3 vector16 = (transform.eulerAngles = vector15);
					}
				}
			}
			// Mode 3: when y is below 0.001 the angle follows x alone, otherwise the sign of x
			// picks a side offset by 90 degrees.
			if (modeNow == 3)
			{
				if (Input.acceleration.y < 0.001f)
				{
					float num16 = Input.acceleration.x * 90;
					Vector3 vector17 = transform.eulerAngles;
					float num17 = (vector17.z = num16);
					Vector3 vector18 = (transform.eulerAngles = vector17);
				}
				else if (Input.acceleration.x < 0f)
				{
					// y of 0.5 with x negative gives -45 - 90 = -135.
					float num18 = Input.acceleration.y * 90 * -1 + -90;
					Vector3 vector19 = transform.eulerAngles;
					float num19 = (vector19.z = num18);
					Vector3 vector20 = (transform.eulerAngles = vector19);
				}
				else
				{
					// y of 0.5 with x not negative gives 45 + 90 = 135.
					float num20 = Input.acceleration.y * 90 * 1 + 90;
					Vector3 vector21 = transform.eulerAngles;
					float num21 = (vector21.z = num20);
					Vector3 vector22 = (transform.eulerAngles = vector21);
				}
			}
			// Mode 4 is mode 3 with x and y swapped; x of 0.5 with y negative gives -135.
			if (modeNow == 4)
			{
				if (Input.acceleration.x < 0.001f)
				{
					float num22 = Input.acceleration.y * 90;
					Vector3 vector23 = transform.eulerAngles;
					float num23 = (vector23.z = num22);
					Vector3 vector24 = (transform.eulerAngles = vector23);
				}
				else if (Input.acceleration.y < 0f)
				{
					float num24 = Input.acceleration.x * 90 * -1 + -90;
					Vector3 vector25 = transform.eulerAngles;
					float num25 = (vector25.z = num24);
					Vector3 vector26 = (transform.eulerAngles = vector25);
				}
				else
				{
					float num26 = Input.acceleration.x * 90 * 1 + 90;
					Vector3 vector27 = transform.eulerAngles;
					float num27 = (vector27.z = num26);
					Vector3 vector28 = (transform.eulerAngles = vector27);
				}
			}
		}
	}

	public  void Awake()
	{
		// A stored mode outside 0 to 4, or none at all, leaves modeNow at 0.
		if (!PlayerPrefs.HasKey("Mode"))
		{
			modeNow = 0;
		}
		if (PlayerPrefs.GetInt("Mode") == 0)
		{
			modeNow = 0;
		}
		if (PlayerPrefs.GetInt("Mode") == 1)
		{
			modeNow = 1;
		}
		if (PlayerPrefs.GetInt("Mode") == 2)
		{
			modeNow = 2;
		}
		if (PlayerPrefs.GetInt("Mode") == 3)
		{
			modeNow = 3;
		}
		if (PlayerPrefs.GetInt("Mode") == 4)
		{
			modeNow = 4;
		}
	}

	public virtual void Main()
	{
	}
}
