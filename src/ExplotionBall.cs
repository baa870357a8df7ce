/*
 * When the player or an ElictrstyBall collides, pushes every rigidbody within radius away from
 * this object's position.
 */
using System;
using UnityEngine;

[Serializable]
public class ExplotionBall : MonoBehaviour
{
	public float radius = 5;
	
	public float power = 10;

	public virtual void OnCollisionEnter (Collision collision)
	{
		if (  collision.collider.tag == "Player"  ||  collision.collider.tag == "ElictrstyBall")
		{
			Vector3 explosion = transform.position;
			Collider[] colliders = Physics.OverlapSphere(explosion, radius);
			foreach (Collider hit in colliders)
			{
				if (!hit)
				{
					continue;
				}
				if (hit.rigidbody)
				{
					// The final 3f is the upwards modifier, which lifts the pushed bodies as well
					// as pushing them out.
					hit.rigidbody.AddExplosionForce(power, explosion, radius, 3f);
				}
			}
		}
	}

}
