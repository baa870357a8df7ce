/*
 * Grows this object toward a scale of 5 on x and y and fades its alpha by speedFader per second.
 * Rigidbodies get an upward push when they enter and when they leave.
 */
using System;
using UnityEngine;

[Serializable]
public class Wave : MonoBehaviour
{
	public float scaleSize;

	public float forece;

	public float speedFader;

	
	public Wave ()
	{
		scaleSize = 1f;
		forece = 5f;
	}

	// Update is called once per frame
	public virtual void Update ()
	{
		Vector3 scale = transform.localScale;
		// Each axis eases toward 5 and closes scaleSize*deltaTime of the gap per frame.
		scale.x = Mathf.Lerp(transform.localScale.x, 5f, scaleSize * Time.deltaTime);
		transform.localScale = scale;
		scale.y = Mathf.Lerp(transform.localScale.y, 5f, scaleSize * Time.deltaTime);
		transform.localScale = scale;
		Color color = transform.renderer.material.color;
		color.a = transform.renderer.material.color.a - speedFader * Time.deltaTime;
		transform.renderer.material.color = color;
		// If speedFader is 0, alpha never drops, so the object is never destroyed.
		if (transform.renderer.material.color.a < 0.01f) Destroy(gameObject);
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.rigidbody) other.rigidbody.AddForce(transform.up * forece);
	}

	public virtual void OnTriggerExit (Collider other)
	{
		if (other.rigidbody) other.rigidbody.AddForce(transform.up * forece);
	}

}
