/*
 * Debug helper: the g, h, j and s keys set the time scale to 0, 1, 10 and 0.2, and the GUI shows
 * level time, frame delta and the accelerometer axes.
 */
using UnityEngine;

[System.Serializable]
public class ff : MonoBehaviour
{

	void Update() 
	 {
		if(Input.GetKeyDown("g")) Time.timeScale = 0;
		if(Input.GetKeyDown("h")) Time.timeScale = 1;
		if(Input.GetKeyDown("j")) Time.timeScale = 10;
		if(Input.GetKeyDown("s")) Time.timeScale = 0.2f;

	 }
	void OnGUI(){
			
			
			GUILayout.Label(Time.timeSinceLevelLoad.ToString("f2"));
			GUILayout.Label(Time.deltaTime.ToString("f2"));
			GUILayout.Label("");
			GUILayout.Label("X : "+Input.acceleration.x);
		GUILayout.Label("Y : "+Input.acceleration.y);
		GUILayout.Label("Z : "+Input.acceleration.z);
	}
}
