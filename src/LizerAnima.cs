using System;
using UnityEngine;

[Serializable]
public class LizerAnima : MonoBehaviour
{
	private float timeNow;

	private float thisScale;
	//5 6 9 10 s

	private void Start ()
	{
		// Base height is read once, and every step is a fraction of it.
		thisScale = transform.localScale.y;
	}

	public virtual void Update ()
	{
		lizerAnima();
	}

	public virtual void lizerAnima ()
	{
		//on timeLine 5
		timeNow += Time.deltaTime;
		// These checks are not exclusive. Past 0.04 s both run and 0.7 wins, so y goes 0.9, 0.7,
		// then back to full at 0.08 s.
		if (  timeNow > 0.02f)
		{
			float num = thisScale * 0.9f;
			Vector3 localScale = transform.localScale;
			float f;
			localScale.y = f = num;
			Vector3 v;
			transform.localScale = v = localScale;
		}
		//on timeLine 6
		if (  timeNow > 0.04f)
		{
			float num2 = thisScale * 0.7f;
			Vector3 localScale2 = transform.localScale;
			float f2;
			localScale2.y = f2 = num2;
			Vector3 v2;
			transform.localScale = v2 = localScale2;
		}
		// on timeLine 9
		if (  timeNow > 0.08f)
		{
			float num3 = thisScale * 1f;
			Vector3 localScale3 = transform.localScale;
			float f3;
			localScale3.y = f3 = num3;
			Vector3 v3;
			transform.localScale = v3 = localScale3;
			//laps timeline10
			timeNow = 0;
		}
	}

}
