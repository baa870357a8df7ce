using System;
using UnityEngine;

[Serializable]
public class pinkScaler : MonoBehaviour
{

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
		// When ena is false the object grows to outLenth and holds timeToIn seconds; when true it
		// shrinks to 0 and holds timeToOut seconds.
		if (!ena) @out(); else inTo();
	}

	
	public virtual void @out ()
	{
		float f1 = Mathf.Clamp(transform.localScale.y, 0, outLenth);
		Vector3 v1 = transform.localScale;
		float f2;
		v1.y = f2 = f1;
		Vector3 v2;
		v1 = transform.localScale = v2 = v1;
		// Lerp only approaches its target, so the 0.01 tolerance ends the growth and starts the
		// hold timer.
		if (transform.localScale.y < outLenth - 0.01f)
		{
			// At speed 1 and 60 fps, about 1/60 of the remaining gap closes per frame.
			f1 = Mathf.Lerp(transform.localScale.y, outLenth, speed * Time.deltaTime);
			v1 = transform.localScale;
			float f3;
			v1.y = f3 = f1;
			Vector3 v3;
			v1 = transform.localScale = v3 = v1;
		}
		else
		{
			watie += Time.deltaTime;
			if (watie > timeToIn)
			{
				ena = true;
				watie = 0;
			}
		}
	}

	public virtual void inTo ()
	{
		float f1 = Mathf.Clamp(transform.localScale.y, 0, outLenth);
		Vector3 v1 = transform.localScale;
		float f2;
		v1.y = f2 = f1;
		Vector3 v2;
		v1 = transform.localScale = v2 = v1;
		// The same 0.01 tolerance ends shrinking, since Lerp never reaches exactly 0.
		if (!(transform.localScale.y <= 0.01f))
		{
			f1 = Mathf.Lerp(transform.localScale.y, 0, speed * Time.deltaTime);
			v1 = transform.localScale;
			float f3;
			v1.y = f3 = f1;
			Vector3 v3;
			transform.localScale = v3 = v1;
		}
		else
		{
			watie += Time.deltaTime;
			if (watie > timeToOut)
			{
				ena = false;
				watie = 0;
			}
		}
	}

	private void Awake ()
	{
		// Awake runs after the constructor, so the scene's starting height replaces the default 1.
		outLenth = transform.localScale.y;
	}

}
