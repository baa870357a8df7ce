/*
 * After the player enters this trigger, draws a line from this object to the player each frame.
 * The object destroys itself while it touches water.
 */
using System;
using UnityEngine;

[Serializable]
public class EliForHisBall : MonoBehaviour
{

	public UnityEngine.Material mat;

	public LineRenderer linerw;

	public Transform bally;

	public virtual void OnTriggerEnter (Collider other)
	{
		if (  other.tag == "Player")
		{
			bally = other.transform;
			// The line renderer is added only once. Later player entries only retarget bally.
			if (!linerw)
			{
				//fator line renderer
				linerw = (LineRenderer)gameObject.AddComponent(typeof(LineRenderer));
				linerw.renderer.material = mat;
			}
		}
	}

	public virtual void LateUpdate ()
	{
		if (linerw)
		{
			linerw.SetPosition(0, transform.position);
			linerw.SetPosition(1, bally.position);
		}
	}

	public virtual void OnTriggerStay (Collider other)
	{
		if (other.gameObject.tag == "Water") Destroy(gameObject);
	}

}
