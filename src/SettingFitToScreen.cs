/*
 * Places and scales this object relative to the given camera through MovementAndScale, once in
 * Awake and again in Start with the same arguments.
 */
using System;
using UnityEngine;

[Serializable]
public class SettingFitToScreen : MonoBehaviour
{
	public Camera cam;

	public  void Awake()
	{
		MovementAndScale.OnAwakeMove(cam, transform, 0.5f, 0);
		MovementAndScale.OnAwakeScale(cam, transform, 3, 0.45f);
	}

	public virtual void Start()
	{
		MovementAndScale.OnAwakeMove(cam, transform, 0.5f, 0);
		MovementAndScale.OnAwakeScale(cam, transform, 3, 0.45f);
	}

	public virtual void Main()
	{
	}
}
