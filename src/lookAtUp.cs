using System;
using UnityEngine;

[Serializable]
public class lookAtUp : MonoBehaviour
{
	
	// Update is called once per frame
	void Update ()
	{
		Quaternion q = Quaternion.LookRotation(Vector3.forward,Vector3.up);
		// Reapplied every frame, cancelling rotation gained from parent or physics.
		transform.rotation = q;
	}
}
