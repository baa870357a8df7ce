/*
 * Places or scales an object once from screen fractions, converting screen points to world points
 * through the given camera.
 */
using UnityEngine;

[System.Serializable]
public class MovementAndScale : System.Object
{
	static public void OnAwakeMove(Camera cam,Transform tar,float x,float y)
	{
	Vector2 V = new Vector2(Screen.width*x,Screen.height*y); 
	Vector2 V2 = cam.ScreenToWorldPoint(V);
	tar.position = new Vector3(V2.x,V2.y,tar.position.z);
	}

	static public void OnAwakeScale(Camera cam,Transform tar,float x,float y)
	{
	
	Vector2 V = new Vector2(Screen.width,Screen.height);  
	Vector2 V2 = cam.ScreenToWorldPoint(V);
	// The z scale is fixed at 1, and x and y scale with the top-right corner's world coordinates.
	tar.localScale = new Vector3(V2.x*x,V2.y*y,1);
		
	}
}
