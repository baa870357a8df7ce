/*
 * Cycles the y scale between full length and zero. It eases out to the height read in Awake, holds
 * there, eases in to zero, holds there, and then repeats.
 */
using System;
using UnityEngine;

[Serializable]
public class pinkScaler : MonoBehaviour
{

	/// <summary>
	/// False while the object grows or holds at full length; true while it shrinks or holds at
	/// zero.
	/// </summary>
	private bool ena;

	public float speed;

	public float timeToOut;

	public float timeToIn;

	private float watie;

	private float outLenth;
	
	public pinkScaler ()
	{
		speed = 1f;
		timeToOut = 5f;
		timeToIn = 2f;
		outLenth = 1f;
	}

	// Update is called once per frame
	public virtual void Update ()
	{
		if (!ena) @out(); else inTo();
	}

	
	public virtual void @out ()
	{
		Vector3 scale = transform.localScale;
		scale.y = Mathf.Clamp(transform.localScale.y, 0, outLenth);
		transform.localScale = scale;
		// Lerp never reaches its target exactly, so coming within 0.01 of it counts as arriving
		// and starts the hold timer.
		if (transform.localScale.y < outLenth - 0.01f)
		{
			scale.y = Mathf.Lerp(transform.localScale.y, outLenth, speed * Time.deltaTime);
			transform.localScale = scale;
		}
		else
		{
			watie += Time.deltaTime;
			// Full length is held for timeToIn seconds before shrinking begins.
			if (watie > timeToIn)
			{
				ena = true;
				watie = 0;
			}
		}
	}

	public virtual void inTo ()
	{
		Vector3 scale = transform.localScale;
		scale.y = Mathf.Clamp(transform.localScale.y, 0, outLenth);
		transform.localScale = scale;
		if (!(transform.localScale.y <= 0.01f))
		{
			scale.y = Mathf.Lerp(transform.localScale.y, 0, speed * Time.deltaTime);
			transform.localScale = scale;
		}
		else
		{
			watie += Time.deltaTime;
			// Zero length is held for timeToOut seconds before growing begins.
			if (watie > timeToOut)
			{
				ena = false;
				watie = 0;
			}
		}
	}

	private void Awake ()
	{
		// Replaces the constructor's value of 1, so the cycle's full length is the object's own
		// starting y scale.
		outLenth = transform.localScale.y;
	}

}
