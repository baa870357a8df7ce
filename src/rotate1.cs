/*
 * Tilts this object around z from the accelerometer, with no stop-flag checks, and draws buttons
 * to reload or quit plus live acceleration readouts.
 */
using System;
using UnityEngine;

[Serializable]
public class rotate1 : MonoBehaviour
{
	public float speedRotate;

	public float inp;

	private float nowYis;

	private int nownaposis;

	public rotate1()
	{
		speedRotate = 2f;
		nowYis = 1f;
		nownaposis = 1;
	}

	public virtual void Update()
	{
		Vector3 eulerAngles;
		if (Input.acceleration.x >= 0.1f)
		{
			// nowYis carries the last angle from the y branch; if it was negative and y is now
			// positive, the offset becomes −90 and x's sign is inverted, else +90. Example: x =
			// 0.5 from the start value gives 0.5 × 90 + 90 = 135.
			if (nowYis < 0f && Input.acceleration.y > 0f)
			{
				nowYis = -90f;
				nownaposis = -1;
			}
			else
			{
				nowYis = 90f;
				nownaposis = 1;
			}
			float z2 = Input.acceleration.x * 90 * nownaposis + nowYis;
			eulerAngles = transform.eulerAngles;
			eulerAngles.z = z2;
			transform.eulerAngles = eulerAngles;
		}
		else
		{
			float z = Input.acceleration.y * 90;
			eulerAngles = transform.eulerAngles;
			eulerAngles.z = z;
			transform.eulerAngles = eulerAngles;
			// Stores the angle as set, not the 0 to 360 one Unity reports, so a negative tilt keeps
			// its sign.
			nowYis = z;
		}
	}

	public virtual void OnGUI()
	{
		if (GUI.Button(new Rect(10f, 400f, 150f, 100f), "ReLoadGame"))
		{
			Application.LoadLevel(Application.loadedLevel);
		}
		if (GUI.Button(new Rect(200f, 400f, 150f, 100f), "Exit"))
		{
			Application.Quit();
			print(99f);
		}
		// Readouts use two decimals; the last shows the angle the y branch would set.
		GUI.Label(new Rect(200f, 10f, 150f, 50f), Input.acceleration.x.ToString("f2"));
		GUI.Label(new Rect(200f, 50f, 150f, 50f), Input.acceleration.y.ToString("f2"));
		GUI.Label(new Rect(200f, 90f, 150f, 50f), Input.acceleration.z.ToString("f2"));
		GUI.Label(new Rect(200f, 130f, 150f, 50f), (Input.acceleration.y * 90).ToString("f2"));
	}

	public virtual void Main()
	{
	}
}
