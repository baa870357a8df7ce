/*
 * Drives a settings screen that picks a stage from 1 to 10, shows its total score and can reset
 * it, then leaves for another scene. Each frame Update fades a black overlay and, while input is
 * allowed, starts OnMuse. OnMuse swaps button textures while the mouse is held and acts on the
 * button under the cursor when it is released. The stage and the per-level scores live in
 * PlayerPrefs, and tatalScoreStage caches their sum. Goto and the MenuBack and MenuMode paths
 * clear enaFather and enaDisble, which fades the overlay in and stops input, then load a scene two
 * seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class StageWindowForSetting : MonoBehaviour
{
		public Transform[] objButton;
		public Texture2D[] buttonTexchange;
		public AudioClip soundClik;
		public AudioClip soundLevelClik;
		public GameObject blackBox;
		/// <summary>
		/// Sum of the ten level scores of the current stage; the digit display script reads it as a
		/// static.
		/// </summary>
		public static int tatalScoreStage;

		public Camera cam;
		public LayerMask lay;
		public RaycastHit hit;
		public bool enaTouch = true;
		/// <summary>
		/// While true the overlay fades out; false fades it in ahead of a scene change.
		/// </summary>
		bool enaFather = true;
		/// <summary>
		/// Gates OnMuse and is cleared once a scene change starts, so later clicks are ignored.
		/// </summary>
		bool enaDisble =  true;
		void Awake(){
				blackBox.renderer.enabled = true;
				enaDisble =  true;
				enaFather = true;
				// A missing Stage key reads as 0, so the stage defaults to 1.
				if(PlayerPrefs.GetInt("Stage") == 0)
					PlayerPrefs.SetInt("Stage", 1);
				tatalScoreStage = 0;
				// Sums the keys ScoreStage{stage}level1 to level10, e.g. ScoreStage3level1 through
				// ScoreStage3level10 for stage 3; missing keys count as 0.
				for(int i=1;i<11;i++)
					tatalScoreStage += PlayerPrefs.GetInt("ScoreStage"+(PlayerPrefs.GetInt("Stage"))+"level"+i);
		}

		// Use this for initialization
		void Start ()
		{
				if(PlayerPrefs.GetInt("Stage") == 0)
						PlayerPrefs.SetInt("Stage", 1);
				tatalScoreStage = 0;
				for(int i=1;i<11;i++)
						tatalScoreStage += PlayerPrefs.GetInt("ScoreStage"+(PlayerPrefs.GetInt("Stage"))+"level"+i);
		}

		// Update is called once per frame
		void Update ()
		{
				Color color = blackBox.renderer.material.color;
				// Fading out lowers alpha by 0.5 per second, so an opaque overlay clears in two
				// seconds; fading in adds 3 per second with no clamp.
				if(enaFather)
						color.a = Mathf.Clamp(color.a - 0.5f * Time.deltaTime, 0, 1);
				else
						color.a +=(3)  * (Time.deltaTime);
				blackBox.renderer.material.color = color;
				// OnMuse is started again every frame; it ends in that frame unless a menu button
				// makes it wait two seconds.
				if(enaDisble && !enaTouch)
						StartCoroutine(OnMuse());

				// Back key or "e" leaves the screen; Goto clears enaFather, so a held key starts it
				// only once.
				if((Input.GetKey(KeyCode.Escape) || Input.GetKeyDown("e")) && enaFather)
						StartCoroutine(Goto());
		}
		IEnumerator Goto(){
				enaFather = false;
				enaDisble =  false;
				transform.audio.clip = soundClik;
				audio.Play();
				audio.loop = false;
				yield return new WaitForSeconds(2);
				Application.LoadLevel("MenuSetting");
		}

		IEnumerator OnMuse ()
		{
				// While the button is held, the button under the cursor shows its pressed texture.
				if (Input.GetMouseButton (0)) {
						Ray ray = cam.ScreenPointToRay (Input.mousePosition);
				
						if (Physics.Raycast (ray, out hit, 50000, lay)) {			
			
								if (hit.collider.name == "ResetStage")
										hit.transform.renderer.material.mainTexture = buttonTexchange [1];
								if (hit.collider.name == "UpStage")
										hit.transform.renderer.material.mainTexture = buttonTexchange [3];
								if (hit.collider.name == "DownStage")
										hit.transform.renderer.material.mainTexture = buttonTexchange [4];
								if (hit.collider.name == "MenuBack")
										hit.transform.renderer.material.mainTexture = buttonTexchange [6];		
									if (hit.collider.name == "MenuMode")
											hit.transform.renderer.material.mainTexture = buttonTexchange [8];
								
						}
			
				} 
				// On release all five buttons go back to their normal textures before the button
				// under the cursor is acted on.
				if (Input.GetMouseButtonUp (0)) {
				
						objButton [0].renderer.material.mainTexture = buttonTexchange [0];
						objButton [1].renderer.material.mainTexture = buttonTexchange [2];
							objButton [2].renderer.material.mainTexture = buttonTexchange [2];
						objButton [3].renderer.material.mainTexture = buttonTexchange [5];
						objButton [4].renderer.material.mainTexture = buttonTexchange [7];
					
						Ray ray2 = cam.ScreenPointToRay (Input.mousePosition);
						if (Physics.Raycast (ray2, out hit, 5000, lay)) {
								if (hit.collider.name == "ResetStage") {
										transform.audio.clip = soundClik;
										audio.Play();
										audio.loop = false;
										// Zeroes the ten saved level scores of the current stage,
										// so the recomputed total is 0.
										for(int i=1;i<11;i++)
												PlayerPrefs.SetInt("ScoreStage"+(PlayerPrefs.GetInt("Stage"))+"level"+i, 0);
										tatalScoreStage = 0;
										for(int i=1;i<11;i++)
												tatalScoreStage += PlayerPrefs.GetInt("ScoreStage"+(PlayerPrefs.GetInt("Stage"))+"level"+i);
								}
								if (hit.collider.name == "UpStage") {
										SounddLevelClik ();
										PlayerPrefs.SetInt ("Stage", PlayerPrefs.GetInt ("Stage") + 1);
										// The stage is clamped after each step, e.g. Up at stage
										// 10 writes 11 and then 10.
										if (PlayerPrefs.GetInt ("Stage") > 10)
											PlayerPrefs.SetInt ("Stage", 10);
										tatalScoreStage = 0;
										for(int i=1;i<11;i++)
												tatalScoreStage += PlayerPrefs.GetInt("ScoreStage"+(PlayerPrefs.GetInt("Stage"))+"level"+i);
								}
								if (hit.collider.name == "DownStage") {
										SounddLevelClik ();
										PlayerPrefs.SetInt ("Stage", PlayerPrefs.GetInt ("Stage") - 1);
										// Down at stage 1 writes 0, which is put back to 1.
										if (PlayerPrefs.GetInt ("Stage") < 1)
											PlayerPrefs.SetInt ("Stage", 1);
										tatalScoreStage = 0;
										for(int i=1;i<11;i++)
												tatalScoreStage += PlayerPrefs.GetInt("ScoreStage"+(PlayerPrefs.GetInt("Stage"))+"level"+i);
								}
								if (hit.collider.name == "MenuBack") {
										transform.audio.clip = soundClik;
										audio.Play();
										audio.loop = false;
										enaFather = false;
										enaDisble = false;
										// The wait lets the click sound play and the overlay fade
										// in before the scene loads.
										yield return new WaitForSeconds (2);
										Application.LoadLevel("MenuSetting");
								}
									if (hit.collider.name == "MenuMode") {
											transform.audio.clip = soundClik;
											audio.Play();
											audio.loop = false;
											enaFather = false;
											enaDisble = false;
											yield return new WaitForSeconds (2);
											Application.LoadLevel("Mode");
									}
						}
				}
		}
		public void SounddLevelClik(){
				transform.audio.clip = soundLevelClik;
				audio.Play();
				audio.loop = false;
		}
}
