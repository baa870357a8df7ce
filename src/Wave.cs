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
		// Width and height ease toward 5 at rate scaleSize, while z keeps its scale.
		float f1 = Mathf.Lerp(transform.localScale.x, 5f, scaleSize * Time.deltaTime);
		Vector3 v1 = transform.localScale;
		float f2;
		v1.x = f2 = f1;
		Vector3 v2;
		transform.localScale = v2 = v1;
		f1 = Mathf.Lerp(transform.localScale.y, 5f, scaleSize * Time.deltaTime);
		v1 = transform.localScale;
		float f3;
		v1.y = f3 = f1;
		Vector3 v3;
		transform.localScale = v3 = v1;
		// With speedFader at 0 the alpha never drops and the wave is never destroyed.
		float f4 = transform.renderer.material.color.a - speedFader * Time.deltaTime;
		Color c1 = transform.renderer.material.color;
		float f5;
		c1.a = f5 = f4;
		Color c2;
		transform.renderer.material.color = c2 = c1;
		// Starting fully opaque with speedFader 0.5, the wave lasts about 2 s.
		if (transform.renderer.material.color.a < 0.01f) Destroy(gameObject);
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		// Pushes on both enter and exit, so a body passing through is pushed twice along up.
		if (other.rigidbody) other.rigidbody.AddForce(transform.up * forece);
	}

	public virtual void OnTriggerExit (Collider other)
	{
		if (other.rigidbody) other.rigidbody.AddForce(transform.up * forece);
	}

}
