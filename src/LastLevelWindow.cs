/*
 * Runs the last-level window. On wake it enables a black overlay, pins itself to the screen and
 * sizes itself to it, then fades the overlay out. Releasing the mouse on the collider named
 * MenuSubmit leads to MenuScore, and Escape or "e" leads to menu. Either choice plays the click,
 * turns the fade back in and loads the scene one second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LastLevelWindow : MonoBehaviour
{
	public Transform[] objButton;
	public Texture2D[] buttonTexchange; 	// 0 normal 1 hover
	public GameObject blackBox;
	public AudioClip soundClik; 			//sound
	public bool  enaTouch  =  true;
	/// <summary>
	/// True until a choice is made; Goto or a MenuSubmit release clears it, which switches the
	/// overlay from fading out to fading in.
	/// </summary>
	private bool  enaFather  =  true;		/// dont touch
	/// <summary>
	/// Cleared together with enaFather, so Update stops starting OnMuse once a scene is chosen.
	/// </summary>
	private bool  enaDisble  =  true;		/// dont touch
	public Camera cam;
	public LayerMask lay;
	public RaycastHit hit;


	public void  Awake ()
	{
		blackBox.GetComponent<Renderer>().enabled = true;
		enaDisble = true;
		enaFather = true;
		// Puts the window at the screen's bottom-left corner and scales it to 0.1 and 0.067 of the
		// top-right corner's world coordinates.
		MovementAndScale.OnAwakeMove (cam,transform,0,0);
		MovementAndScale.OnAwakeScale (cam,transform,0.1f,0.067f);
	}

	public void  Update ()
	{
		if (enaFather)
		{
			// Fades out at 0.5 alpha per second, clamped at 0, so a fully opaque box clears in 2
			// seconds.
			float  alf  =  Mathf.Clamp(blackBox.GetComponent<Renderer>().material.color.a - 0.5f * Time.deltaTime, 0, 1);
			Color  newalf  =  blackBox.GetComponent<Renderer>().material.color;
			newalf.a = alf;
			blackBox.GetComponent<Renderer>().material.color = newalf;
		}
		else
		{
			// Fades in at 3 per second with no clamp, so from 0 it is opaque after about a third
			// of a second, inside the one-second wait before the load.
			float  alf2  =  blackBox.GetComponent<Renderer>().material.color.a + 3 * Time.deltaTime;
			Color  newalf2  =  blackBox.GetComponent<Renderer>().material.color;
			newalf2.a = alf2;
			blackBox.GetComponent<Renderer>().material.color = newalf2;
		}
		// A new OnMuse starts every frame while touch is off, and each one checks only that
		// frame's mouse state.
		if (enaDisble && ! enaTouch)StartCoroutine(OnMuse());
		// Escape and "e" work only while enaFather is true, so once a choice is made they start nothing.
		if ((Input.GetKey(KeyCode.Escape) || Input.GetKeyDown("e")) && enaFather)StartCoroutine(Goto());
	}

	public IEnumerator Goto ()
	{
		enaFather = false;
		enaDisble = false;
		SounddLevelClik();
		yield return new WaitForSeconds(1);
		Application.LoadLevel("menu");
	}

	public IEnumerator OnMuse ()
	{
		if (Input.GetMouseButton(0))
		{
			Ray  ray2  =  cam.ScreenPointToRay(Input.mousePosition);
			// Only a hit on the collider named MenuSubmit gets the hover texture, and it keeps it
			// until the button is released.
			if (Physics.Raycast(ray2,out hit, 50000, lay) && hit.collider.name == "MenuSubmit")
			{
				hit.transform.GetComponent<Renderer>().material.mainTexture = buttonTexchange[1];
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			// On release objButton[0] goes back to the normal texture, whether or not the pointer
			// is still over it.
			objButton[0].GetComponent<Renderer>().material.mainTexture = buttonTexchange[0];
			Ray  ray1  =  cam.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray1,out hit,5000, lay) && hit.collider.name == "MenuSubmit")
			{
				enaFather = false;
				enaDisble = false;
				SounddLevelClik();
				yield return new WaitForSeconds(1);
				Application.LoadLevel("MenuScore");
			}
		}
	}

	 /// <summary>
	 /// Plays the click on this object's own AudioSource, replacing whatever clip it held.
	 /// </summary>
	 public void SounddLevelClik ()
	{
		transform.GetComponent<AudioSource>().clip = soundClik;
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().loop = false;
	}
	public void  Main ()
	{
	}

}
