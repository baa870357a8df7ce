/*
 * Pushes every rigidbody that stays in this trigger along the object's local up axis on each
 * physics step.
 */
using System;
using UnityEngine;

[Serializable]
public class AddForceTransformUp : MonoBehaviour
{
	public float force;
	
	public AddForceTransformUp ()
	{
		force = 100;
	}

	public virtual void OnTriggerStay (Collider other)
	{
		if (other.rigidbody) other.rigidbody.AddForce(transform.up * force);
	}

}
