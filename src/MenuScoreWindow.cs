using UnityEngine;
using System.Collections;

/// <summary>
/// Score menu: fades in, downloads the top scores from highscoreUrl and routes taps to the score,
/// top 150 or back scenes.
/// </summary>
public class MenuScoreWindow : MonoBehaviour {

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
	// Your Highscore Link
	private string highscoreUrl = "http://scores.example/uballScore/display.php";

	// All GUI 3D text
	public TextMesh[] names;
	private bool enafor;
	public GameObject conecte;
	public TextMesh conecteText;


	// Values from text file that we got from our database are procceed here
	string[] values;
				
	
	
	public void Awake(){
		
		blackBox.renderer.enabled=true;
		// Input stays off until the download succeeds and getScores turns it on, so on a network
		// error only Escape or "e" can leave this screen.
		enaDisble=false;
		enaFather=true;
		MovementAndScale.OnAwakeMove (cam, fd, 0.5f, 0);
		MovementAndScale.OnAwakeScale (cam, fd, 3.2f, 0.45f);
	}
	

	// Update is called once per frame
	void Update () {
		
		if (enaFather) {
			// Same fade rates as the mode menu: 0.5 alpha per second out, 3 per second in.
			blackBox.renderer.material.color= new Color (blackBox.renderer.material.color.r, 
			                                                blackBox.renderer.material.color.g, 
			                                                blackBox.renderer.material.color.b, 
			                                                Mathf.Clamp(blackBox.renderer.material.color.a - 0.5f * Time.deltaTime, 0, 1));
			
			
		} 
		else 
		{
			blackBox.renderer.material.color = new Color(blackBox.renderer.material.color.r, 
			                                              blackBox.renderer.material.color.g, 
			                                              blackBox.renderer.material.color.b, 
			                                              blackBox.renderer.material.color.a + 3 * Time.deltaTime);
		}
		


		
		if(enaDisble==true&&enaTouch==false)StartCoroutine(OnMuse());
		
		if((Input.GetKey(KeyCode.Escape)||Input.GetKeyDown("e"))&&enaFather){
			StartCoroutine(Goto());

				}
	}





	
	public IEnumerator Goto(){
		enaFather=false;
		enaDisble=false;
		SounddLevelClik();
		yield return new WaitForSeconds(1);
		Application.LoadLevel("menu");
				
		
	}
	public IEnumerator OnMuse(){
						
		
		
		if (Input.GetMouseButton (0)) {
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 50000,lay)) {
				// Each button owns a pair of textures: even index for idle, odd index for pressed.
				if(hit.collider.name=="MenuScore")hit.transform.renderer.material.mainTexture=buttonTexchange[1];
				if(hit.collider.name=="MenuBack")hit.transform.renderer.material.mainTexture=buttonTexchange[3];
				if(hit.collider.name=="MenuTop150")hit.transform.renderer.material.mainTexture=buttonTexchange[5];
			}
			
		}
		
		
		if (Input.GetMouseButtonUp (0)) {
			
			
			
			// On release every button is put back to its idle texture before the hit test.
			objButton[0].renderer.material.mainTexture=buttonTexchange[0];
			objButton[1].renderer.material.mainTexture=buttonTexchange[2];
			objButton[2].renderer.material.mainTexture=buttonTexchange[4];
			
			
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 5000,lay)) {
				if(hit.collider.name=="MenuScore"){
					enaFather=false;
					enaDisble=false;
					SounddLevelClik();
					// Each branch waits one second for the fade and click before loading its
					// scene.
					yield return new WaitForSeconds(1);
					Application.LoadLevel("Scores");
				}
				if(hit.collider.name=="MenuTop150"){
					enaFather=false;
					enaDisble=false;
					SounddLevelClik();
					yield return new WaitForSeconds(1);
					Application.LoadLevel("Top150");
				}
				if(hit.collider.name=="MenuBack"){
					enaFather=false;
					enaDisble=false;
					SounddLevelClik();
					yield return new WaitForSeconds(1);
					Application.LoadLevel("menu");
				}
			}
		}
	}
	public void SounddLevelClik(){
		transform.audio.clip=soundClik;
		audio.Play();
		audio.loop=false;
	}
	
	
		void Start() {
			StartCoroutine (getScores ());
		}
	
	// This is for getting scores from database, it opens highscorUrl, gets all db score and insert it in one string
	IEnumerator getScores() {
		// Starts a download of the given URL
		WWW hs_get = new WWW(highscoreUrl);
		
		// Wait for download to complete
		yield return hs_get;
		
		// if got any eror during conecting to link
		if(!string.IsNullOrEmpty(hs_get.error)) {
			// The smaller character size makes room for the longer error message.
			conecteText.characterSize=0.12f;
			conecteText.text="There is a problem in your network";			
		}
		else {
			// if there is no error get all text in string scoresText
			string scoresText=hs_get.text.ToString();

			// this factor participates in spliting text got from database
			char[] delims = "+".ToCharArray();


			// Spliting all section of text and puting in values string
			values = scoresText.Split(delims);
			
			// after get scores boleans are true
			enafor=true;
			// Input only becomes active after a successful download.
			enaDisble=true;
			
			// put values[1], values[3] and values[5] in names[0].text, names[1].text and names[2].text
			SetScore ();
			
			// Destroy the conect sign becouse we were conected successfuly
			Destroy(conecte);

			
		}
	}

	/// <summary>
	/// Expects the reply to split on "+" into at least six parts, labels at even indexes and values
	/// at odd ones; a shorter reply makes these reads throw.
	/// </summary>
	public void SetScore(){
			// set top scores to 3D texts
						names[0].text=values[1];//Name:
						names[1].text=values[3];//Score:

						names[2].text=values[5];//Name:




       }



}
