/*
 * Shows the player's saved total score and lets them enter a name and send it to a remote
 * high-score service. Awake adds up the stored per-level scores into tatalScoreStage. Update fades
 * the black overlay, starts OnMuse for pointer input, and copies text from an open on-screen
 * keyboard into playerName after trimming and filtering it. Pressing the submit button with a name
 * darkens the screen and runs postScore, which loads "Top150" on success or restores input on
 * failure; with no name, the keyboard opens instead.
 */
using UnityEngine;
using System.Collections;

public class MenuSubmitWindow : MonoBehaviour {
	// วาง database ที่ submit score
	public Transform[] objButton;
	public Texture2D[] buttonTexchange;
	
	// Touch
	public Transform fd;
	public GameObject blackBox;
		
	// Sound Setting
	public AudioClip soundClik;
	public Camera cam;
	public LayerMask lay;
	public RaycastHit hit;
			
	// Score
	private int tatalScoreStage = 0;
	public TextMesh totalScore;
	public TextMesh yourName;
	public TextMesh stateScore;
		
	// User Input Name
	private string playerName = string.Empty;
	/// <summary>
	/// This stays null until a button opens the keyboard; from then on, Update reads its text every
	/// frame.
	/// </summary>
	private TouchScreenKeyboard keyboard;
	
	// HighScore
	private string secretKey = "YOUR_SECRET_KEY";
	private string addScoreUrl = "http://scores.example/uballScore/addScore.php?";
	private string highscoreUrl = "http://scores.example/uballScore/display.php";

		
	// ENA Touch
	public bool enaTouch = true;
	/// <summary>
	/// postScore sets both flags back to true when sending fails, which reopens input.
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
		
		//Score
		 tatalScoreStage = 0;
		// The sum covers 100 keys, stages 1 to 10 by levels 1 to 10, such as "ScoreStage3level7",
		// and any key that was never saved adds 0.
		for(int stage = 1; stage < 11; stage++){
			for(int level = 1; level < 11; level++){
				tatalScoreStage += PlayerPrefs.GetInt("ScoreStage"+stage+"level"+level);
			}
		}
		totalScore.text = tatalScoreStage.ToString();
	}

	public virtual void Update(){
		// Touch
		if(enaFather == true){
			float setBox = Mathf.Clamp(blackBox.renderer.material.color.a - 0.5f*Time.deltaTime, 0, 1);
			Color tempBox = blackBox.renderer.material.color;
			tempBox.a = setBox;
			blackBox.renderer.material.color = tempBox;
		}else{
			float setBox = Mathf.Clamp(blackBox.renderer.material.color.a + 3*Time.deltaTime, 0, 1);
			Color tempBox = blackBox.renderer.material.color;
			tempBox.a = setBox;
			blackBox.renderer.material.color = tempBox;
		}
		
		
		// Touch
		if(enaDisble == true && enaTouch == false)StartCoroutine(OnMuse());
		if (( Input.GetKey( KeyCode.Escape ) || Input.GetKeyDown("e")) && enaFather == true)StartCoroutine(Goto());	
		
		// Input Name
		if(keyboard != null){
			playerName = keyboard.text;
	    	// The name is cut to 10 characters before filtering, so a name containing "+" can end
	    	// up shorter than 10.
	    	if(playerName.Length > 10)playerName = playerName.Substring(0, 10);
			PrefsString();
			yourName.text = playerName;
		}
	}
	
	public virtual IEnumerator Goto(){
		enaFather =false;
		enaDisble =false;
		SounddLevelClik();
		yield return new WaitForSeconds(1);
		Application.LoadLevel("MenuScore");
	}
	// Touch
	public virtual IEnumerator OnMuse(){
		if (Input.GetMouseButton(0)){
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);		   
			if(Physics.Raycast(ray, out hit, 50000,lay))
				if (hit.collider.name == "MenuSubmit")hit.transform.renderer.material.mainTexture = buttonTexchange[1];
		}

		if (Input.GetMouseButtonUp(0)){
			objButton[0].renderer.material.mainTexture = buttonTexchange[0];
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);		   
			if(Physics.Raycast(ray, out hit, 5000,lay)){
				if (hit.collider.name == "MenuSubmit"){
						// An empty name, including one cleared by PrefsString, sends nothing and
						// opens the keyboard instead.
						if(playerName != string.Empty){
							enaFather =false;
							enaDisble =false;
							SounddLevelClik();
							// The overlay is set straight to opaque here instead of waiting for
							// the fade-in.
							float setBox = 1;
							Color tempBox = blackBox.renderer.material.color;
							tempBox.a = setBox;
							blackBox.renderer.material.color = tempBox;
																		
							stateScore.text = "Send Score";
							yield return new WaitForSeconds(1);
							stateScore.text = "Send Score ....";
							// postScore runs as its own coroutine, and this one ends after
							// starting it.
							StartCoroutine(postScore(playerName,tatalScoreStage));
						}
						else{
							SounddLevelClik();
							keyboard = TouchScreenKeyboard.Open(playerName, TouchScreenKeyboardType.Default);
						}
				}
				
				if (hit.collider.name == "MenuInputName")keyboard = TouchScreenKeyboard.Open(playerName, TouchScreenKeyboardType.Default);
				
			}
		}
	}
	// Click Sound
	public virtual void SounddLevelClik(){
		transform.audio.clip = soundClik; 
		audio.Play();
		audio.loop = false;
	}
	// Submit HightScore AND Go Out This Level
	public virtual IEnumerator postScore(string name, int score){
		if (name == string.Empty) name = "Unknown";
		// The hash covers the name, score and secretKey joined together, for example Md5Sum("Ann"
		// + 120 + secretKey); the name is escaped only in the URL, not in the hashed text.
		string hash = Md5.Md5Sum(name + score + secretKey);
		string highscore_url = addScoreUrl + "name=" + WWW.EscapeURL(name)+ "&score=" + score + "&hash=" + hash;
		WWW hs_post = new WWW(highscore_url);
		yield return hs_post; // Wait until the download is done
	    // An empty error means success; on failure both flags return to true, so the overlay fades
	    // out and clicks and keys work again.
	    if (string.IsNullOrEmpty(hs_post.error)) {
				stateScore.characterSize = 0.12f;
					stateScore.text = "Scores has been sent";
					yield return new WaitForSeconds(1);
					Application.LoadLevel("Top150");
	    }
	    else { stateScore.text = "Send score fail"; enaFather = true; enaDisble = true; }
	}
	
	// Filter Text
	public virtual void PrefsString(){
		// Filter +
		string[] splitArray = playerName.Split(char.Parse("+")); 
		// Joining the pieces removes every "+", so "A+B" becomes "AB"; however, any empty piece,
		// which comes from a leading, trailing or doubled "+" or from an empty name, clears the
		// whole name, so "+A" gives an empty playerName.
		playerName = string.Join(string.Empty, splitArray);
		
		// Filter None
		foreach(string data in splitArray)if(data == string.Empty) playerName = string.Empty;
	}
}
