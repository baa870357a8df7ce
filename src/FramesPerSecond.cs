using UnityEngine;

/// <summary>
/// Shows average frames per second, refreshed every updateInterval seconds, in a GUIText on the
/// same object.
/// </summary>
[System.Serializable]
public class FramesPerSecond : MonoBehaviour {
 
	public float updateInterval = 0.5f;
 
	private	float accum	= 0.0f; // FPS accumulated over the interval
	private	int frames	= 0 ; // Frames drawn over the interval
	private	float timeleft; // Left time for current interval

	void  Start ()
	{
		if( !guiText )
		{
			print ("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft=updateInterval;  
	}

	void  Update()
	{
		timeleft-=Time.deltaTime;
		// Dividing timeScale by deltaTime gives the frame rate scaled by the current time scale.
		accum+=Time.timeScale/Time.deltaTime;
		++frames;
         
		// Interval ended - update GUI text and start new interval
		if(timeleft<=0.0)
		{
			// display two fractional digits (f2 format)
			guiText.text = ""+( accum/frames).ToString("f2");
			timeleft=updateInterval;
			accum=0.0f;
			frames=0;
		}
	}
}
