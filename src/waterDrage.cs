/*
 * Sets a player's rigidbody drag to 8 while it is inside this trigger. On exit it restores the
 * drag from the Difficulty preference.
 */
using System;
using UnityEngine;

[Serializable]
public class waterDrage : MonoBehaviour
{
	public virtual void OnTriggerStay (Collider other)
	{
		if (other.tag == "Player") other.rigidbody.drag = 8;
	}

	public virtual void OnTriggerExit (Collider other)
	{
		if (other.tag == "Player") other.rigidbody.drag = PlayerPrefs.GetFloat("Difficulty");
	}

}
