/*
 * Each physics step pulls rigidbodies on MagnetLayer inside a sphere, offset by FieldPosition,
 * toward its center; the selected-object gizmo draws the same sphere.
 */
using UnityEngine;

[System.Serializable]
public class cp : MonoBehaviour {
	
	public LayerMask MagnetLayer;
	public Vector3 FieldPosition;
	public float FieldRadius;
	public float FieldForce;
	
	public void FixedUpdate () {
		
		Collider[] objs = null;
		Rigidbody reference = null;
		
		objs = Physics.OverlapSphere(transform.position + FieldPosition, FieldRadius, MagnetLayer);
		foreach(Collider obj in objs)
		{
			reference = obj.rigidbody;
			// Colliders without a rigidbody can't take force, so they are skipped.
			if(reference == null)
				continue;
			
			// Negating FieldForce turns the outward explosion push into a pull toward the center.
			reference.AddExplosionForce(FieldForce*-1, transform.position + FieldPosition, FieldRadius);
		}
	}
	
	public void OnDrawGizmosSelected () {
		
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(transform.position + FieldPosition, FieldRadius);
	}
	
}
