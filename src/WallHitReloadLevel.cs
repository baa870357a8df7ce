/*
 * Sets the static enaReloadBox flag to true whenever a collider tagged "Player" enters or stays in
 * this trigger; nothing here clears it.
 */
using UnityEngine;

[System.Serializable]
public class WallHitReloadLevel : MonoBehaviour
{
	[System.NonSerialized]
	public static bool enaReloadBox = false;

	public virtual void  OnTriggerEnter ( Collider other2   ){
		if (other2.tag== "Player") enaReloadBox = true;
	}
	public virtual void  OnTriggerStay ( Collider other2   ){
		if (other2.tag== "Player") enaReloadBox = true;
	}
	
	private void  Main (){}
}
