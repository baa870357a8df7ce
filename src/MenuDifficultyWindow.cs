/*
 * Runs the difficulty-selection menu. Awake shows a black overlay and places and scales fd through
 * MovementAndScale. Update fades the overlay out while enaFather is set. While enaDisble is set
 * and enaTouch is off, Update starts OnMuse to handle the mouse for that frame. Releasing over a
 * button stores a "Difficulty" value and loads "Stages", or loads "menu" for Back. Each exit
 * clears enaFather and enaDisble before its one-second wait. This stops further input and fades
 * the overlay back in while the sound plays.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class MenuDifficultyWindow : MonoBehaviour
{
	public Transform[] objButton;
	/// <summary>
	/// Holds two textures per button, in the order Easy, Normal, Hard, Back. Each even index is the
	/// normal texture and the following odd index is the pressed one. objButton must list the
	/// buttons in the same order.
	/// </summary>
	public Texture2D[] buttonTexchange;
	public Transform fd;
	public GameObject blackBox;
	public AudioClip soundClik;
	public Camera cam;
	public LayerMask lay;
	public RaycastHit hit;
	public bool enaTouch = true;
	private bool enaFather = true;
	private bool enaDisble = true;
	
	public void Awake()
	{
		blackBox.renderer.enabled = true;
		enaDisble = true;
		enaFather = true;
		
		MovementAndScale.OnAwakeMove(cam, fd, 0.5f,0);
		MovementAndScale.OnAwakeScale(cam,fd, 3.2f,0.45f);
	}
	
	public void Update()
	{
		if(enaFather)
		{
			// Fades out at 0.5 alpha per second, clamped to 0, so an opaque overlay clears in
			// about two seconds.
			float alpha = Mathf.Clamp(blackBox.renderer.material.color.a - 0.5f * Time.deltaTime, 0, 1);
			Color color = blackBox.renderer.material.color;
			color.a = alpha;
			blackBox.renderer.material.color = color;
		}
		else
		{
			// Fades in at 3 alpha per second, so the overlay covers the screen well within the
			// one-second wait before the scene load.
			float alpha = blackBox.renderer.material.color.a + 3 * Time.deltaTime;
			Color color = blackBox.renderer.material.color;
			color.a = alpha;
			blackBox.renderer.material.color = color;
		}

		// A new OnMuse starts each frame and reads only that frame's mouse state. One that reaches
		// a yield keeps running alone, because the flags it cleared block new starts.
		if(enaDisble && !enaTouch)
			StartCoroutine(OnMuse());
		
		// Escape and "e" trigger the exit only until enaFather is cleared, so a held key starts
		// one coroutine.
		if((Input.GetKey(KeyCode.Escape) || Input.GetKeyDown("e")) && enaFather)
			StartCoroutine(Goto());
	}

	public IEnumerator Goto()
	{
		enaFather = false;
		enaDisble = false;
		SounddLevelClik();
		yield return new WaitForSeconds(1);
		Application.LoadLevel("menu");
	}
	
	public IEnumerator OnMuse()
	{
		// While the button is held, the button under the pointer switches to its pressed texture.
		if(Input.GetMouseButton(0))
		{
			Ray ray  = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit, 50000, lay))
			{
				if(hit.collider.name == "MenuEasy")
					hit.transform.renderer.material.mainTexture = buttonTexchange[1];
				if(hit.collider.name == "MenuNormal")
					hit.transform.renderer.material.mainTexture = buttonTexchange[3];
				if(hit.collider.name == "MenuHard")
					hit.transform.renderer.material.mainTexture = buttonTexchange[5];
				if(hit.collider.name == "MenuBack")
					hit.transform.renderer.material.mainTexture = buttonTexchange[7];
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			// On release, all four buttons return to their normal textures before the hit test, so
			// a release away from every button also clears the pressed look.
			objButton[0].renderer.material.mainTexture = buttonTexchange[0];
			objButton[1].renderer.material.mainTexture = buttonTexchange[2];
			objButton[2].renderer.material.mainTexture = buttonTexchange[4];
			objButton[3].renderer.material.mainTexture = buttonTexchange[6];
			
			Ray ray  = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit, 5000, lay))
			{
				if(hit.collider.name == "MenuEasy")
				{
					PlayerPrefs.SetFloat("Difficulty",2);
					enaFather = false;
					enaDisble = false;
					SounddLevelClik();
					yield return new WaitForSeconds(1);
					Application.LoadLevel("Stages");
				}
				if(hit.collider.name == "MenuNormal")
				{
					PlayerPrefs.SetFloat("Difficulty",1);
					enaFather = false;
					enaDisble = false;
					SounddLevelClik();
					yield return new WaitForSeconds(1);
					Application.LoadLevel("Stages");
				}
				if(hit.collider.name == "MenuHard")
				{
					PlayerPrefs.SetFloat("Difficulty",0.3f);
					enaFather = false;
					enaDisble = false;
					SounddLevelClik();
					yield return new WaitForSeconds(1);
					Application.LoadLevel("Stages");
				}
				if(hit.collider.name == "MenuBack")
				{
					enaFather = false;
					enaDisble = false;
					SounddLevelClik();
					yield return new WaitForSeconds(1);
					Application.LoadLevel("menu");
				}
			}
		}
	}
	
	public void SounddLevelClik()
	{
		// The object needs an AudioSource, because this assigns the click clip to it and plays it.
		transform.audio.clip = soundClik;
		audio.Play();
		audio.loop = false;
	}
}
