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
		// Only the object tagged "Player" collects this pickup; other colliders are ignored.
		if (((Component)hity).tag == "Player")
		{
			((Component)((Component)this).transform).audio.Play();
			((Component)((Component)this).transform).renderer.enabled = false;
			((Component)((Component)this).transform).collider.enabled = false;
			((Component)flens.transform).renderer.enabled = false;
			// Waits the clip length so the sound finishes before the object that plays it is
			// destroyed.
			yield return (object)new WaitForSeconds(((Component)((Component)this).transform).audio.clip.length);
			UnityEngine.Object.Destroy(((Component)this).gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
