/*
 * Shows the player's total saved score and offers a Back button to "MenuSetting". Awake sums the
 * per-level scores into the text mesh. The fade, per-frame OnMuse start and one-second delayed
 * exit work as in the difficulty menu. enaFather and enaDisble are cleared at the exit, which
 * stops input and fades the black overlay back in.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class MenuGameInfoWindow : MonoBehaviour
{
	public Transform[] objButton;
	/// <summary>
	/// Index 0 is the Back button's normal texture and index 1 its pressed texture.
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
	
	private int tatalScoreStage;
	public TextMesh totalScore;
	
	public void Awake()
	{
		blackBox.renderer.enabled = true;
		enaDisble = true;
		enaFather = true;
		
		MovementAndScale.OnAwakeMove(cam, fd, 0.5f,0);
		MovementAndScale.OnAwakeScale(cam,fd, 3.2f,0.45f);
		
		tatalScoreStage = 0;
		// Adds up "ScoreStage{i}level{j}" for stages 1 to 10 and levels 1 to 10, which is 100
		// keys. A key that was never saved reads as 0.
		for(var i = 1;i < 11; i++)
		{
			for(var j = 1; j < 11;j++)
				tatalScoreStage += PlayerPrefs.GetInt("ScoreStage"+i+"level"+j);
		}
		totalScore.text = tatalScoreStage.ToString();
	}
	
	public void Update()
	{
		if(enaFather)
		{
			// Clamps alpha at 0 while fading out, so the overlay stays fully transparent once
			// cleared.
			float alpha = Mathf.Clamp(blackBox.renderer.material.color.a - 0.5f * Time.deltaTime, 0, 1);
			Color color = blackBox.renderer.material.color;
			color.a = alpha;
			blackBox.renderer.material.color = color;
		}
		else
		{
			float alpha = blackBox.renderer.material.color.a + 3 * Time.deltaTime;
			Color color = blackBox.renderer.material.color;
			color.a = alpha;
			blackBox.renderer.material.color = color;
		}

		// Each frame's OnMuse reads only that frame's input. Clearing the flags at exit stops new
		// ones from starting.
		if(enaDisble && !enaTouch)
			StartCoroutine(OnMuse());
		
		// As in the difficulty menu, Escape and "e" need enaFather.
		if((Input.GetKey(KeyCode.Escape) || Input.GetKeyDown("e")) && enaFather)
			StartCoroutine(Goto());
	}

	public IEnumerator Goto()
	{
		enaFather = false;
		enaDisble = false;
		SounddLevelClik();
		yield return new WaitForSeconds(1);
		Application.LoadLevel("MenuSetting");
	}
	
	public IEnumerator OnMuse()
	{
		if(Input.GetMouseButton(0))
		{
			Ray ray  = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit, 50000, lay))
			{
				if(hit.collider.name == "MenuBack")
					hit.transform.renderer.material.mainTexture = buttonTexchange[1];

			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			// Back's texture is reset on every release, so a release away from the button still
			// clears its pressed look.
			objButton[0].renderer.material.mainTexture = buttonTexchange[0];
			Ray ray  = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit, 5000, lay))
			{
				if(hit.collider.name == "MenuBack")
				{
					enaFather = false;
					enaDisble = false;
					SounddLevelClik();
					yield return new WaitForSeconds(1);
					Application.LoadLevel("MenuSetting");
				}
			}
		}
	}
	
	public void SounddLevelClik()
	{
		// Requires an AudioSource on this object for the click clip.
		transform.audio.clip = soundClik;
		audio.Play();
		audio.loop = false;
	}
}
