/*
 * Moves this object to the world point under the top-right screen corner, once in Awake and again
 * in Start, keeping its own local z.
 */
using System;
using UnityEngine;

[Serializable]
public class TimeBarPosScreen : MonoBehaviour
{
	private Vector2 screenCorner;

	private Vector3 worldPos;

	public  void Awake()
	{
		screenCorner = new Vector2(Screen.width, Screen.height);
		// The Vector2 has a z of zero, so the corner is converted at zero depth from the main
		// camera.
		worldPos = Camera.main.ScreenToWorldPoint(screenCorner);
		Vector3 localPosition = transform.localPosition;
		localPosition.x = worldPos.x;
		localPosition.y = worldPos.y;
		transform.localPosition = localPosition;
	}

	public virtual void Start()
	{
		screenCorner = new Vector2(Screen.width, Screen.height);
		worldPos = Camera.main.ScreenToWorldPoint(screenCorner);
		Vector3 localPosition = transform.localPosition;
		localPosition.x = worldPos.x;
		localPosition.y = worldPos.y;
		transform.localPosition = localPosition;
	}

	public virtual void Main()
	{
	}
}
