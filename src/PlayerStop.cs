/*
 * Stops this object once a shared game-state flag is set: a reload, the three-minute limit or a
 * win removes its Rigidbody at once, and a damage hit first shows the damage texture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PlayerStop : MonoBehaviour
{
	public Texture2D damegTex;

	public void Update()
	{
		if (WallHitReloadLevel.enaReloadBox || TimerMinets.minutes > 3 || WinToNextLevel.enaWinTimeStop)
		{
			UnityEngine.Object.Destroy(gameObject.rigidbody);
		}
		if (HitDamagThing.enaHitDamagThing)
		{
			transform.renderer.material.mainTexture = damegTex;
			// Children are destroyed rather than hidden, so they do not come back while this scene
			// is loaded.
			foreach (Transform item in transform)
			{
				UnityEngine.Object.Destroy(item.gameObject);
			}
			StartCoroutine_Auto(wite());
		}	
	}

	public virtual IEnumerator wite()
	{
		yield return new WaitForSeconds(0.5f);
		UnityEngine.Object.Destroy(gameObject.rigidbody);
	}

	public virtual void Main()
	{
	}
}
