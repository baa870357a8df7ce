/*
 * Runs a main menu screen. On load a black overlay fades out. While enaTouch is off and no choice
 * has been made, each frame's mouse state is checked by raycasts against the button colliders,
 * which are matched by name. Holding the mouse over a button swaps in its pressed texture.
 * Releasing over one plays a click, fades the overlay back in (or the exit overlay for Exit),
 * waits one second, then loads that scene or quits. Three private flags, set in OnMuse and read in
 * Update, carry a choice from input to the fades and stop further input.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MenuWindow : MonoBehaviour
{
	/// <summary>
	/// Button quads indexed 0 to 3; on release OnMuse gives them the even entries of
	/// buttonTexchange, while presses use the odd entries 1, 3, 5 and 7.
	/// </summary>
	public Transform[] objButton;
	public Texture2D[] buttonTexchange;
	public Transform fd;
	public GameObject blackBox;
	public AudioClip soundClik;
	public Transform exity;
	public Transform exity2;
	[System.NonSerialized]
	public static int tatalScoreStage;
	public Camera cam;
	public LayerMask lay;
	public RaycastHit hit;
	public bool enaTouch = true;
	/// <summary>
	/// enaFather picks the fade direction of blackBox in Update, enaDisble allows OnMuse to start,
	/// and enaExit makes exity2 fade in; OnMuse changes them once a button is chosen.
	/// </summary>
	private bool  enaFather = true;
	private bool  enaDisble = true;
	private bool  enaExit;

	public virtual void  Awake()
	{
		// The overlay starts visible so Update can fade it out, and exity2 stays hidden until Exit
		// is chosen.
		blackBox.renderer.enabled = true;
		exity2.renderer.enabled = false;
		this.enaDisble = true;
		this.enaFather = true;
		MovementAndScale.OnAwakeMove(cam, this.fd, 0.5f, 0);
		MovementAndScale.OnAwakeScale(cam, this.fd, 3.2f, 0.45f);
		MovementAndScale.OnAwakeMove(cam, this.exity, 0, 0);
		MovementAndScale.OnAwakeScale(cam, this.exity, 3.2f, 0.715f);
	}
	
	public virtual void  Update()
	{
		if (this.enaFather) {
			// Alpha stops at zero, so the fade-in after a choice starts from clear.
			var fadeAlpha = Mathf.Clamp(this.blackBox.renderer.material.color.a - (0.5f * Time.deltaTime), 0, 1);
			var fadeColor = this.blackBox.renderer.material.color;
			fadeColor.a = fadeAlpha;
			this.blackBox.renderer.material.color = fadeColor;
		} else {
			var fadeAlpha = this.blackBox.renderer.material.color.a + 3 * Time.deltaTime;
			var fadeColor = this.blackBox.renderer.material.color;
			fadeColor.a = fadeAlpha;
			this.blackBox.renderer.material.color = fadeColor;
		}
		// StartCoroutine runs OnMuse up to its first yield at once, so the mouse is polled every
		// frame while allowed; once a choice clears enaDisble, no further polls start.
		if (enaDisble & !enaTouch) {
			StartCoroutine(OnMuse());
		}
		if (this.enaExit) {
			this.exity2.renderer.enabled = true;
			var exitAlpha = this.exity2.renderer.material.color.a + 2 * Time.deltaTime;
			var exitColor = this.exity2.renderer.material.color;
			exitColor.a = exitAlpha;
			this.exity2.renderer.material.color = exitColor;
		}
	}
	
	public virtual IEnumerator OnMuse()
	{
	    if(Input.GetMouseButton(0))
	    {
	        Ray ray = cam.ScreenPointToRay(Input.mousePosition);
	        if(Physics.Raycast(ray, out hit, 50000.0f, lay)) {
				if(hit.collider.name == "MenuPlay")
					hit.transform.renderer.material.mainTexture = buttonTexchange[1];
				if(hit.collider.name == "MenuSetting")
					hit.transform.renderer.material.mainTexture = buttonTexchange[3];
				if(hit.collider.name == "MenuExit")
					hit.transform.renderer.material.mainTexture = buttonTexchange[5];
				
				if(hit.collider.name == "MenuScore")
					hit.transform.renderer.material.mainTexture = buttonTexchange[7];
			}
	    }
	    if(Input.GetMouseButtonUp(0))
	    {
	    	// On release every button first gets its normal texture back, then a second raycast
	    	// decides which button, if any, the mouse was released over.
	    	objButton[0].renderer.material.mainTexture = buttonTexchange[0];
	    	objButton[1].renderer.material.mainTexture = buttonTexchange[2];
	    	objButton[2].renderer.material.mainTexture = buttonTexchange[4];
	    	objButton[3].renderer.material.mainTexture = buttonTexchange[6];
	        Ray ray = cam.ScreenPointToRay(Input.mousePosition);
	        if(Physics.Raycast(ray, out hit, 5000.0f, lay)) {
				if(hit.collider.name == "MenuPlay")
				{
					this.enaFather = false;
					this.enaDisble = false;
					this.SounddLevelClik();
					yield return new WaitForSeconds(1);
					Application.LoadLevel("MenuDifficulty");
				
				}
				if(hit.collider.name == "MenuSetting")
				{
					this.enaFather = false;
					this.enaDisble = false;
					this.SounddLevelClik();
					yield return new WaitForSeconds(1);
					Application.LoadLevel("MenuSetting");
				
				}
				if(hit.collider.name == "MenuExit")
				{
					// Exit leaves enaFather set, so it fades in exity2 instead of the black
					// overlay before quitting.
					this.enaExit = true;
					this.enaDisble = false;
					this.SounddLevelClik();
					yield return new WaitForSeconds(1);
					Application.Quit();
				
				}
				if(hit.collider.name == "MenuScore")
				{
					this.enaFather = false;
					this.enaDisble = false;
					this.SounddLevelClik();
					yield return new WaitForSeconds(1);
					Application.LoadLevel("MenuScore");
				
				}
			}
		}
	}
	
	public virtual void  SounddLevelClik()
	{
		this.transform.audio.clip = this.soundClik;
		audio.Play();
		
		audio.loop = false;
	}
}
