/*
 * A Player-tagged collider picks this object up: its sound plays, it and flens are hidden, its
 * collider is disabled, and it is destroyed once the clip length has passed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class winPiks : MonoBehaviour
{
	public GameObject flens;

	public virtual IEnumerator OnTriggerEnter(Collider hity)
	{
		if (hity.tag == "Player")
		{
			transform.audio.Play();
			transform.renderer.enabled = false;
			transform.collider.enabled = false;
			flens.transform.renderer.enabled = false;
			yield return new WaitForSeconds(transform.audio.clip.length);
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
