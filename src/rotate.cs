/*
 * Turns this object each frame from the device accelerometer, by one of five mappings picked from
 * the saved Mode preference, and stops turning while any shared stop flag is set.
 */
using System;
using UnityEngine;

[Serializable]
public class rotate : MonoBehaviour
{
	/// <summary>
	/// Mapping in use, 0 to 4; stays 0 when the saved Mode is missing or outside that range.
	/// </summary>
	private int modeNow;

	public void Update()
	{
		if (!WallHitReloadLevel.enaReloadBox && !(TimerMinets.minutes >= 3f) && !WinToNextLevel.enaWinTimeStop && !HitDamagThing.enaHitDamagThing)
		{
			Vector3 vector;
			if (modeNow == 0)
			{
				// Mode 0 points the object's up axis opposite the tilt in the screen plane, with x
				// mirrored, and ignores the z reading.
				vector = new Vector3(0f - Input.acceleration.x, Input.acceleration.y, 0f);
				transform.up = -vector.normalized;
			}
			Vector3 eulerAngles;
			// Mode 1 picks a formula by the quadrant of x and y, split at 0.001; a reading of
			// exactly 0.001 on either axis matches no branch and leaves the angle unchanged.
			if (modeNow == 1)
			{
				if (Input.acceleration.x < 0.001f)
				{
					if (Input.acceleration.y < 0.001f)
					{
						eulerAngles = transform.eulerAngles;
						eulerAngles.z = Mathf.Abs(Input.acceleration.y) * -90;
						transform.eulerAngles = eulerAngles;
					}
				}
				if (Input.acceleration.x < 0.001f)
				{
					if (Input.acceleration.y > 0.001f)
					{
						eulerAngles = transform.eulerAngles;
						eulerAngles.z = Input.acceleration.y * 90;
						transform.eulerAngles = eulerAngles;
					}
				}
				if (Input.acceleration.x > 0.001f)
				{
					if (Input.acceleration.y < 0.001f)
					{
						eulerAngles = transform.eulerAngles;
						// With y = −0.5: (−0.25 + 1) × −180 = −135, whose absolute value is
						// negated again, so z = −135; the positive-y branch below gives −225 for y
						// = 0.5.
						eulerAngles.z = Mathf.Abs((Input.acceleration.y * 0.5f + 1f) * -180) * -1;
						transform.eulerAngles = eulerAngles;
					}
				}
				if (Input.acceleration.x > 0.001f)
				{
					if (Input.acceleration.y > 0.001f)
					{
						eulerAngles = transform.eulerAngles;
						eulerAngles.z = (Input.acceleration.y * 0.5f + 1f) * -180;
						transform.eulerAngles = eulerAngles;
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
						eulerAngles = transform.eulerAngles;
						eulerAngles.z = Mathf.Abs(Input.acceleration.x) * -90;
						transform.eulerAngles = eulerAngles;
					}
				}
				if (Input.acceleration.y < 0.001f)
				{
					if (Input.acceleration.x > 0.001f)
					{
						eulerAngles = transform.eulerAngles;
						eulerAngles.z = Input.acceleration.x * 90;
						transform.eulerAngles = eulerAngles;
					}
				}
				if (Input.acceleration.y > 0.001f)
				{
					if (Input.acceleration.x < 0.001f)
					{
						eulerAngles = transform.eulerAngles;
						eulerAngles.z = Mathf.Abs((Input.acceleration.x * 0.5f + 1f) * -180) * -1;
						transform.eulerAngles = eulerAngles;
					}
				}
				if (Input.acceleration.y > 0.001f)
				{
					if (Input.acceleration.x > 0.001f)
					{
						eulerAngles = transform.eulerAngles;
						eulerAngles.z = (Input.acceleration.x * 0.5f + 1f) * -180;
						transform.eulerAngles = eulerAngles;
					}
				}
			}
			// Mode 3 follows x while y is below 0.001; otherwise the sign of x picks a −90 or +90
			// offset, so x = −0.2, y = 0.5 gives −135 and x = 0.2, y = 0.5 gives 135.
			if (modeNow == 3)
			{
				if (Input.acceleration.y < 0.001f)
				{
					eulerAngles = transform.eulerAngles;
					eulerAngles.z = Input.acceleration.x * 90;
					transform.eulerAngles = eulerAngles;
				}
				else if (Input.acceleration.x < 0f)
				{
					eulerAngles = transform.eulerAngles;
					eulerAngles.z = Input.acceleration.y * 90 * -1 + -90;
					transform.eulerAngles = eulerAngles;
				}
				else
				{
					eulerAngles = transform.eulerAngles;
					eulerAngles.z = Input.acceleration.y * 90 * 1 + 90;
					transform.eulerAngles = eulerAngles;
				}
			}
			// Mode 4 is mode 3 with x and y swapped.
			if (modeNow == 4)
			{
				if (Input.acceleration.x < 0.001f)
				{
					eulerAngles = transform.eulerAngles;
					eulerAngles.z = Input.acceleration.y * 90;
					transform.eulerAngles = eulerAngles;
				}
				else if (Input.acceleration.y < 0f)
				{
					eulerAngles = transform.eulerAngles;
					eulerAngles.z = Input.acceleration.x * 90 * -1 + -90;
					transform.eulerAngles = eulerAngles;
				}
				else
				{
					eulerAngles = transform.eulerAngles;
					eulerAngles.z = Input.acceleration.x * 90 * 1 + 90;
					transform.eulerAngles = eulerAngles;
				}
			}
		}
	}

	public  void Awake()
	{
		// GetInt returns 0 for a missing key, so the HasKey check and the == 0 check lead to the
		// same result.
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
