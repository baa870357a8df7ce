/*
 * Runs a menu screen with four 3D buttons that are picked by raycasting from the mouse position
 * through cam against the lay layers. Awake shows a black overlay and calls MovementAndScale with
 * cam and fd. Update fades the overlay out while enaFather is true and fades it in once it turns
 * false. OnMuse shows the pressed texture on a button while it is held, restores the idle textures
 * on release, and acts on the released button. Escape or "e" returns to the "menu" scene.
 */
using UnityEngine;
using System.Collections;

public class MenuSettingWindow : MonoBehaviour {
	
	public Transform[] objButton;
	/// <summary>
	/// Odd entries 1, 3, 5 and 7 are applied to the pressed MenuSetting, MenuGameInfo,
	/// MenuHowToPlay and MenuBack objects, and on release entries 0, 2, 4 and 6 are put back on
	/// objButton[0] to objButton[3].
	/// </summary>
	public Texture2D[] buttonTexchange;
	
	// Touch
	public Transform fd;
	public GameObject blackBox;
		
	// Sound Setting
	public AudioClip soundClik;
	public Camera cam;
	public LayerMask lay;
	public RaycastHit hit;
	
	// ENA Touch
	public bool enaTouch = true;
	/// <summary>
	/// enaFather is true while the screen is live, and a scene change clears it; enaDisble gates
	/// OnMuse, which also runs only while enaTouch is false, and this class never sets enaTouch.
	/// </summary>
	private bool enaFather = true;
	private bool enaDisble = true;
		
	public virtual void Awake(){
		//Touch
		blackBox.renderer.enabled = true;
		enaDisble = true;
		enaFather = true;
		//Init Zoom & Scale
		MovementAndScale.OnAwakeMove(cam,fd,0.5f,0);
		MovementAndScale.OnAwakeScale(cam,fd,3.2f,0.45f);
				
	}

	public virtual void Update(){
		// Touch
		if(enaFather == true){
			// Alpha drops by 0.5 per second, so a fully opaque overlay clears in 2 seconds, and
			// the clamp holds it at 0 afterwards.
			float setBox = Mathf.Clamp(blackBox.renderer.material.color.a - 0.5f*Time.deltaTime, 0, 1);
			Color tempBox = blackBox.renderer.material.color;
			tempBox.a = setBox;
			blackBox.renderer.material.color = tempBox;
		}else{
			// Alpha rises by 3 per second, so the overlay is opaque after about a third of a
			// second, well inside the one-second wait before a load.
			float setBox = blackBox.renderer.material.color.a + 3*Time.deltaTime;
			Color tempBox = blackBox.renderer.material.color;
			tempBox.a = setBox;
			blackBox.renderer.material.color = tempBox;
		}
		
		
		// Touch
		if(enaDisble == true && enaTouch == false)StartCoroutine(OnMuse());
		// GetKey repeats every frame while Escape is held, but Goto clears enaFather before its
		// first yield, so only one Goto starts.
		if (( Input.GetKey( KeyCode.Escape ) || Input.GetKeyDown("e")) && enaFather == true)StartCoroutine(Goto());	
	}
	
	public virtual IEnumerator Goto(){
		enaFather =false;
		enaDisble =false;
		SounddLevelClik();
		yield return new WaitForSeconds(1);
		Application.LoadLevel("menu");
	}
	// Touch
	public virtual IEnumerator OnMuse(){
		if (Input.GetMouseButton(0)){
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);		   
			if(Physics.Raycast(ray, out hit, 50000,lay)){
				if (hit.collider.name == "MenuSetting")hit.transform.renderer.material.mainTexture = buttonTexchange[1];
				if (hit.collider.name == "MenuGameInfo")hit.transform.renderer.material.mainTexture = buttonTexchange[3];
				if (hit.collider.name == "MenuHowToPlay")hit.transform.renderer.material.mainTexture = buttonTexchange[5];
				if (hit.collider.name == "MenuBack")hit.transform.renderer.material.mainTexture = buttonTexchange[7];
			}
		}

		if (Input.GetMouseButtonUp(0)){
			// All idle textures are restored before the hit test, so a press that is dragged off a
			// button leaves no button looking pressed.
			objButton[0].renderer.material.mainTexture = buttonTexchange[0];
			objButton[1].renderer.material.mainTexture = buttonTexchange[2];
			objButton[2].renderer.material.mainTexture = buttonTexchange[4];
			objButton[3].renderer.material.mainTexture = buttonTexchange[6];
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);		   
			if(Physics.Raycast(ray, out hit, 5000,lay)){
				if (hit.collider.name == "MenuSetting"){
					// Clearing both flags stops further clicks and starts the fade-in during the
					// one-second wait, so the new scene loads behind a dark overlay.
					enaFather =false;
					enaDisble =false;
					SounddLevelClik();
					yield return new WaitForSeconds(1);
					Application.LoadLevel("Setting");
				}
				if (hit.collider.name == "MenuGameInfo"){
					enaFather =false;
					enaDisble =false;
					SounddLevelClik();
					yield return new WaitForSeconds(1);
					Application.LoadLevel("GameInfo");
				}
				if (hit.collider.name == "MenuHowToPlay"){
					// This button opens an external page without leaving the scene, so both flags
					// stay set and the menu keeps responding.
					SounddLevelClik();
					Application.OpenURL("http://www.youtube.com/watch?v=U2e8r3usj9g");
				}
				
				if (hit.collider.name == "MenuBack"){
					enaFather =false;
					enaDisble =false;
					SounddLevelClik();
					yield return new WaitForSeconds(1);
					Application.LoadLevel("menu");
				}
			}
		}
	}
	
	// Click Sound
	public virtual void SounddLevelClik(){
		// The click clip is assigned to this object's AudioSource and played once.
		transform.audio.clip = soundClik; 
		audio.Play();
		audio.loop = false;
	}
}
