/*
 * Runs a stage-select screen that keeps the chosen stage in the PlayerPrefs key "Stage", held
 * between 1 and 10, and sums that stage's ten level scores into the static tatalScoreStage. Update
 * fades a black overlay out while enaFather is true and in once it is false. Each frame it passes
 * input to the mouse or touch handler, chosen by enaTouch. Buttons are told apart by collider
 * name. A press swaps in a pressed texture, and a release restores the resting textures before
 * acting. Play and Back clear enaFather, play a click, wait one second and load a scene, while
 * UpStage and DownStage change the stage and recount the total.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StageWindow : MonoBehaviour
{
	/// <summary>
	/// Release resets objButton[2] to texture 0, objButton[3] to texture 2, and both objButton[0]
	/// and objButton[1] to texture 4.
	/// </summary>
	public Transform[] objButton;
	/// <summary>
	/// Seven textures: 1, 3, 5 and 6 are the pressed looks for Play, Back, UpStage and DownStage,
	/// and 0, 2 and 4 are the resting looks.
	/// </summary>
	public Texture2D[] buttonTexchange;
	public Transform fd;
	public GameObject blackBox;
	public AudioClip soundClik;
	public AudioClip soundLevelClik;
	[System.NonSerialized]
	public static int tatalScoreStage ;
	public Camera cam;
	public LayerMask lay;
	public RaycastHit hit;
	/// <summary>
	/// True sends input to OnTouch, false to OnMuse.
	/// </summary>
	public bool enaTouch = true;
	/// <summary>
	/// True fades the overlay out; set false when leaving, which also blocks the Escape exit.
	/// </summary>
	private bool enaFather = true;

	public virtual void Awake ()
	{
		blackBox.renderer.enabled = true;
		enaFather = true;
		// An unset key reads as 0, so this makes stage 1 the start and the score keys below name a
		// real stage.
		if (PlayerPrefs.GetInt("Stage")==0) PlayerPrefs.SetInt("Stage",1);
		tatalScoreStage = (0);
		
		// For stage 3 this adds keys "ScoreStage3level1" through "ScoreStage3level10".
		for(int i=1; i<11; i++) tatalScoreStage += PlayerPrefs.GetInt("ScoreStage"+PlayerPrefs.GetInt("Stage")+"level"+i);
		MovementAndScale.OnAwakeMove(cam, fd, 0.5f, 0);
		MovementAndScale.OnAwakeScale(cam, fd, 3, 0.45f);
	}
	
	/// <summary>
	/// Repeats Awake's setup, giving the same overlay, stage and total.
	/// </summary>
	public virtual void  Start (){
		blackBox.renderer.enabled = true;
		enaFather = true;
		if (PlayerPrefs.GetInt("Stage")==0) PlayerPrefs.SetInt("Stage",1);
		tatalScoreStage = (0);
		for(int i=1; i<11; i++) tatalScoreStage += PlayerPrefs.GetInt("ScoreStage"+PlayerPrefs.GetInt("Stage")+"level"+i);	
		MovementAndScale.OnAwakeMove(cam, fd, 0.5f, 0);
		MovementAndScale.OnAwakeScale(cam, fd, 3, 0.45f);
	}

	public virtual void  Update (){
		if (enaFather){
			// Drops 0.5 per second and is clamped to [0,1], so a fully opaque overlay clears in 2
			// seconds.
			float alpha = Mathf.Clamp(blackBox.renderer.material.color.a - 0.5f* Time.deltaTime, 0, 1);
			Color newColor1 = blackBox.renderer.material.color;
			newColor1.a = alpha;
			blackBox.renderer.material.color = newColor1;
		}else{
			// Rises 3 per second, so from 0 it reaches 1 in about a third of a second, well inside
			// the one-second wait before a scene load.
			float alpha = blackBox.renderer.material.color.a + 3* Time.deltaTime;		
			Color newColor = blackBox.renderer.material.color;
			newColor.a = alpha;
			blackBox.renderer.material.color = newColor;
		}

		// StartCoroutine runs the body at once up to its first yield, so this frame's input is
		// handled in this frame.
		if(!enaTouch) StartCoroutine(OnMuse());
		else StartCoroutine(OnTouch());

			// Escape and "e" leave only before a fade-out has started.
			if((Input.GetKey(KeyCode.Escape) || Input.GetKeyDown("e")) && enaFather == true) StartCoroutine(Goto());
		
	}


	/// <summary>
	/// The one-second wait lets the click and the fade-in finish before "menu" loads.
	/// </summary>
	public  virtual IEnumerator  Goto (){	
		enaFather = false;
		transform.audio.clip = soundClik;
		audio.Play();
		audio.loop = false;
		yield return new WaitForSeconds (1); 
		Application.LoadLevel("menu");
	}

	/// <summary>
	/// Holding the button shows the pressed texture on whichever named button the ray hits within
	/// layer mask lay.
	/// </summary>
	public virtual IEnumerator  OnMuse (){

		// show texture select 
		if (Input.GetMouseButton(0)) {
			
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 50000 , lay)){
				if(hit.collider.name == "Play") hit.transform.renderer.material.mainTexture = buttonTexchange[1];
				if(hit.collider.name == "Back") hit.transform.renderer.material.mainTexture = buttonTexchange[3];
				if(hit.collider.name == "UpStage") hit.transform.renderer.material.mainTexture = buttonTexchange[5];
				if(hit.collider.name == "DownStage") hit.transform.renderer.material.mainTexture = buttonTexchange[6];
			}
		}

		// muse up 
		if (Input.GetMouseButtonUp(0))
		{
			
			// Resetting all four first means a button pressed and then dragged off goes back to
			// rest even if the release misses it.
			objButton[2].renderer.material.mainTexture = buttonTexchange[0];
			objButton[3].renderer.material.mainTexture = buttonTexchange[2];
			objButton[0].renderer.material.mainTexture = buttonTexchange[4];
			objButton[1].renderer.material.mainTexture = buttonTexchange[4];
			

			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 5000 , lay))
			{
				if(hit.collider.name == "Play")
				{
					// Clearing enaFather starts the fade-in and stops Escape from starting a
					// second exit during the wait.
					enaFather = false;
				    transform.audio.clip = soundClik;
				    audio.Play();
				    audio.loop = false;
				    yield return new WaitForSeconds (1);
				    Application.LoadLevel("LevelsWindow");
				}
								
				if(hit.collider.name == "Back")
				{
					enaFather = false;
					transform.audio.clip = soundClik;
					audio.Play();
					audio.loop = false;
					yield return new WaitForSeconds (1);
					Application.LoadLevel("MenuDifficulty");
				}
				
				if (hit.collider.name == "UpStage") { 
					SounddLevelClik();
					PlayerPrefs.SetInt("Stage",PlayerPrefs.GetInt("Stage") + 1);
					// Stores first, then clamps: 10 plus 1 saves 11, and this puts it back to 10.
					if (PlayerPrefs.GetInt("Stage") > 10) PlayerPrefs.SetInt("Stage",10);
					tatalScoreStage = (0);
					// Recount so the total follows the newly chosen stage.
					for(int i=1; i<11; i++) tatalScoreStage += PlayerPrefs.GetInt("ScoreStage"+PlayerPrefs.GetInt("Stage")+"level"+i);
				}
				
				if (hit.collider.name == "DownStage") { 
					SounddLevelClik();
					PlayerPrefs.SetInt("Stage",PlayerPrefs.GetInt("Stage") - 1);
					// 1 minus 1 saves 0, which this raises back to 1.
					if (PlayerPrefs.GetInt("Stage") < 1) PlayerPrefs.SetInt("Stage",1);
					tatalScoreStage = (0);
					for(int i=1; i<11; i++) tatalScoreStage += PlayerPrefs.GetInt("ScoreStage"+PlayerPrefs.GetInt("Stage")+"level"+i);
				}
			}		
		}
	}
	

	/// <summary>
	/// Replaces the AudioSource clip with the stage-change sound, so it cuts off any click still
	/// playing.
	/// </summary>
	public virtual void  SounddLevelClik (){
		transform.audio.clip = soundLevelClik;
		audio.Play();
		audio.loop = false;
	}

	
	//touch status

	public virtual IEnumerator  OnTouch (){
		if (Input.touchCount > 0) {
			Touch theTouch = Input.GetTouch(0);
			Ray ray = Camera.main.ScreenPointToRay(theTouch.position);
			
			if(Physics.Raycast(ray, out hit, 50, lay)){
						if (theTouch.phase == TouchPhase.Began) {
							if(hit.collider.name == "Play") hit.transform.renderer.material.mainTexture = buttonTexchange[1];
							if(hit.collider.name == "Back") hit.transform.renderer.material.mainTexture = buttonTexchange[3];
							if(hit.collider.name == "UpStage") hit.transform.renderer.material.mainTexture = buttonTexchange[5];
							if(hit.collider.name == "DownStage") hit.transform.renderer.material.mainTexture = buttonTexchange[6];
						}

						// Moved repeats Began, so a finger sliding onto a button shows its pressed
						// texture.
						if (theTouch.phase == TouchPhase.Moved) {
							if(hit.collider.name == "Play") hit.transform.renderer.material.mainTexture = buttonTexchange[1];
							if(hit.collider.name == "Back") hit.transform.renderer.material.mainTexture = buttonTexchange[3];
							if(hit.collider.name == "UpStage") hit.transform.renderer.material.mainTexture = buttonTexchange[5];
							if(hit.collider.name == "DownStage") hit.transform.renderer.material.mainTexture = buttonTexchange[6];
						}
					
						if (theTouch.phase == TouchPhase.Ended) {
						objButton[2].renderer.material.mainTexture = buttonTexchange[0];
						objButton[3].renderer.material.mainTexture = buttonTexchange[2];
						objButton[0].renderer.material.mainTexture = buttonTexchange[4];
						objButton[1].renderer.material.mainTexture = buttonTexchange[4];
						
							
									if(hit.collider.name == "Play")
									{
										enaFather = false;
									    transform.audio.clip = soundClik;
									    audio.Play();
									    audio.loop = false;
									    yield return new WaitForSeconds (1);
									    Application.LoadLevel("LevelsWindow");
									}
						
									if(hit.collider.name == "Back")
									{
										enaFather = false;
					                    transform.audio.clip = soundClik;
					                    audio.Play();
					                    audio.loop = false;
					                    yield return new WaitForSeconds (1);
										Application.LoadLevel("MenuDifficulty");
									}
									
									if (hit.collider.name == "UpStage") { 
										SounddLevelClik();
									    PlayerPrefs.SetInt("Stage",PlayerPrefs.GetInt("Stage") + 1);
									    if (PlayerPrefs.GetInt("Stage") > 10) PlayerPrefs.SetInt("Stage",10);
										tatalScoreStage = (0);
										for(int i=1; i<11; i++) tatalScoreStage += PlayerPrefs.GetInt("ScoreStage"+PlayerPrefs.GetInt("Stage")+"level"+i);
									}
									
									if (hit.collider.name == "DownStage") { 
										SounddLevelClik();
										PlayerPrefs.SetInt("Stage",PlayerPrefs.GetInt("Stage") - 1);
									    if (PlayerPrefs.GetInt("Stage") < 1) PlayerPrefs.SetInt("Stage",1);
										tatalScoreStage = (0);
										for(int i=1; i<11; i++) tatalScoreStage += PlayerPrefs.GetInt("ScoreStage"+PlayerPrefs.GetInt("Stage")+"level"+i);
									}
						}
						
						// A canceled touch restores the resting textures but triggers no action.
						if (theTouch.phase == TouchPhase.Canceled) {
							objButton[2].renderer.material.mainTexture = buttonTexchange[0];
							objButton[3].renderer.material.mainTexture = buttonTexchange[2];
							objButton[0].renderer.material.mainTexture = buttonTexchange[4];
							objButton[1].renderer.material.mainTexture = buttonTexchange[4];
						}
				}
            }
				
	}

	private void  Main (){}
}
