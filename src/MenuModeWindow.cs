/*
 * Runs a menu screen that fades a black overlay out on entry and back in on exit, and lets the
 * player cycle a saved mode value from 0 to 4 or leave the scene. Update fades the overlay and,
 * while input is enabled, starts OnMuse to swap button textures on press and act on release. Goto
 * and the back button both clear the two flags, which stops further input and reverses the fade,
 * then load a scene after one second.
 */
using UnityEngine;
using System.Collections;

public class MenuModeWindow : MonoBehaviour {

	public Transform[] objButton;
	public Texture2D[] buttonTexchange;

	public Transform fd;
	public GameObject blackBox;
	public AudioClip soundClik;
	public Camera cam;
	public LayerMask lay;
	public RaycastHit hit;
	public bool enaTouch=true;
	private bool enaFather=true,
				 enaDisble=true;
	private int tatalScoreStage;
	public TextMesh totalScore;



	public void Awake(){

			blackBox.renderer.enabled=true;
			enaDisble=true;
			enaFather=true;
			MovementAndScale.OnAwakeMove (cam, fd, 0.5f, 0);
			MovementAndScale.OnAwakeScale (cam, fd, 3.2f, 0.45f);
			tatalScoreStage=0;
		// Sums 100 saved keys, stages 1 to 10 by levels 1 to 10, such as "ScoreStage3level7"; a
		// key never saved adds 0.
		for(int stage=1;stage<11;stage++){
		for(int level=1;level<11;level++)
			tatalScoreStage+=PlayerPrefs.GetInt("ScoreStage"+stage+"level"+level);
		}

		// Shows the mode one-based, so a stored 0 displays as "1".
		totalScore.text = (PlayerPrefs.GetInt("Mode")+1).ToString();

	}
	

	// Update is called once per frame
	void Update () {
		
		if (enaFather) {
			// Alpha falls 0.5 per second and is clamped, so a fully opaque overlay clears in two
			// seconds.
			blackBox.renderer.material.color= new Color (blackBox.renderer.material.color.r, 
			                                                blackBox.renderer.material.color.g, 
			                                                blackBox.renderer.material.color.b, 
			                                                Mathf.Clamp(blackBox.renderer.material.color.a - 0.5f * Time.deltaTime, 0, 1));
		
			
		} 
		else 
		{
			// Alpha rises 3 per second, which covers the screen well within the one-second wait
			// before the load.
			blackBox.renderer.material.color = new Color(blackBox.renderer.material.color.r, 
			                                              blackBox.renderer.material.color.g, 
			                                              blackBox.renderer.material.color.b, 
			                                              blackBox.renderer.material.color.a + 3 * Time.deltaTime);
		}


		if(enaDisble==true&&enaTouch==false)
			StartCoroutine(OnMuse());
	
		// GetKey repeats every frame the key is held, but Goto clears enaFather, so it starts once.
		if((Input.GetKey(KeyCode.Escape)||Input.GetKeyDown("e"))&&enaFather){
			StartCoroutine(Goto());
				}
	}
	
	public IEnumerator Goto(){
		enaFather=false;
		enaDisble=false;
		SounddLevelClik();
		yield return new WaitForSeconds(1);
		Application.LoadLevel("MenuSetting");


	}
	public IEnumerator OnMuse(){
						
		
		
		if (Input.GetMouseButton (0)) {
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 50000,lay)) {
				if(hit.collider.name=="MenuBack")hit.transform.renderer.material.mainTexture=buttonTexchange[1];
				if(hit.collider.name=="MenuChange")hit.transform.renderer.material.mainTexture=buttonTexchange[3];
			}
			
		}
		
		
		if (Input.GetMouseButtonUp (0)) {
			
			
			
			// Releasing restores the unpressed textures: even indices are normal and odd ones
			// pressed.
			objButton[0].renderer.material.mainTexture=buttonTexchange[0];
			objButton[1].renderer.material.mainTexture=buttonTexchange[2];
			
			
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 5000,lay)) {
				
				if(hit.collider.name=="MenuChange"){
					// Increments, then wraps at 5: a mode of 4 becomes 5, then 0, and displays
					// "1".
					PlayerPrefs.SetInt("Mode",PlayerPrefs.GetInt("Mode")+1);
					if(PlayerPrefs.GetInt("Mode")==5)PlayerPrefs.SetInt("Mode",0);
					totalScore.text = (PlayerPrefs.GetInt("Mode")+1).ToString();
					SounddLevelClik();}
				if(hit.collider.name=="MenuBack"){
					enaFather=false;
					enaDisble=false;
					SounddLevelClik();
					yield return new WaitForSeconds(1);
					Application.LoadLevel("Setting");
				}
			}
		}
	}
	public void SounddLevelClik(){
		transform.audio.clip=soundClik;
		audio.Play();
		audio.loop=false;
	}
}
