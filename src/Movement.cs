/*
 * Eases an object's x or y toward the world position of a point given as a fraction of the
 * screen's width or height, so calls repeated each frame close the gap gradually.
 */
using UnityEngine;

[System.Serializable]
public class Movement : System.Object
{
	static public void MovementX(Camera cam,Transform tra,float x,float speed)
	{
		Vector2 V = new Vector2(Screen.width*x,Screen.height); 
		Vector2 V2 = cam.ScreenToWorldPoint(V);
		// With speed 5 at 0.02 s per frame, each call covers 10% of the remaining gap.
		float lerX = Mathf.Lerp(tra.position.x,V2.x,speed*Time.deltaTime);
		Vector3 pos = tra.localPosition;
		pos.x = lerX;
		tra.localPosition = pos; 
	}
	
	static public void MovementY(Camera cam,Transform tra,float y,float speed)
	{
		Vector2 V = new Vector2(Screen.width,Screen.height*y); 
		Vector2 V2 = cam.ScreenToWorldPoint(V);
		float lerY = Mathf.Lerp(tra.position.y,V2.y,speed*Time.deltaTime);
		Vector3 pos = tra.localPosition;
		pos.y = lerY;
		tra.localPosition = pos; 
		
	}
}
