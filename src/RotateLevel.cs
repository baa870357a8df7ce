/*
 * Spins this object about its local z axis at speed degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateLevel : MonoBehaviour
{
	public float speed = 2;

	public virtual void FixedUpdate ()
	{
		transform.Rotate(0, 0, speed * Time.deltaTime);
	}

}
