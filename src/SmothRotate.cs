/*
 * Eases this object's rotation toward a target transform, found by name when unset, while no
 * shared stop flag is raised.
 */
using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class SmothRotate : MonoBehaviour
{
	private Transform from;

	public Transform to;

	public float speed;

	public SmothRotate()
	{
		speed = 0.005f;
	}

	public  void Awake()
	{
		from = transform;
		if (!to)
		{
			to = GameObject.Find("RotsteCenterIdentical").transform;
		}
	}

	public void Update()
	{
		if (!WallHitReloadLevel.enaReloadBox && !(TimerMinets.minutes >= 3f) && !WinToNextLevel.enaWinTimeStop && !HitDamagThing.enaHitDamagThing)
		{
			// from is this same transform, so each frame covers speed × deltaTime of the remaining
			// angle, about 0.00008 at 60 frames per second.
			transform.rotation = Quaternion.Slerp(from.rotation, to.rotation, speed * Time.deltaTime);
		}
	}

	public virtual void Main()
	{
	}
}
