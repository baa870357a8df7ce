/*
 * Removes this object's rigidbody half a second after any of four static flags or counters from
 * other classes meets its condition.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DeleteRigitBody : MonoBehaviour
{
	void Update()
	{
		// The check runs every frame, so a new waiting coroutine starts on each frame the
		// condition holds.
		if ( HitDamagThing.enaHitDamagThing ||  WallHitReloadLevel.enaReloadBox || TimerMinets.minutes > 3f || WinToNextLevel.enaWinTimeStop ) StartCoroutine (wite());
	}

	public IEnumerator wite()
	{
		yield return new WaitForSeconds(0.5f);
		UnityEngine.Object.Destroy(gameObject.rigidbody);
	}

}
