/*
 * Loops a squash cycle on the y scale, measured against the height read in Start: 90%, then 70%,
 * then back to 100%, then the timer restarts.
 */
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
		// The checks add up rather than exclude each other, so the last passing check wins. At
		// 0.05 s the first two pass and 70% is applied.
		if (  timeNow > 0.02f)
		{
			Vector3 localScale = transform.localScale;
			localScale.y = thisScale * 0.9f;
			transform.localScale = localScale;
		}
		//on timeLine 6
		if (  timeNow > 0.04f)
		{
			Vector3 localScale = transform.localScale;
			localScale.y = thisScale * 0.7f;
			transform.localScale = localScale;
		}
		// on timeLine 9
		if (  timeNow > 0.08f)
		{
			Vector3 localScale = transform.localScale;
			localScale.y = thisScale * 1f;
			transform.localScale = localScale;
			//laps timeline10
			timeNow = 0;
		}
	}

}
