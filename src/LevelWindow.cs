/*
 * Runs the level-selection screen for the current stage. On load it sums the stage's ten saved
 * level scores into a static total, picks the next level after the scored ones, and sets up a
 * black overlay that then fades out. Each frame, Update moves the overlay's fade and starts the
 * mouse or touch handler, chosen by enaTouch. Both handlers raycast against lay, swap the
 * Play/Back textures while pressed, and on release either store a level choice, play a sound, or
 * wait a second and load a scene. enaFather is the shared flag: false reverses the fade and blocks
 * Escape.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class LevelWindow : MonoBehaviour {
		public Transform[] objButton;
    /// <summary>
    /// A pressed Play shows index 1 and a pressed Back index 3; on release objButton[0] gets index
    /// 0 and objButton[1] index 2, so this array needs at least four entries and objButton at least
    /// two.
    /// </summary>
    public Texture2D [] buttonTexchange;
	public Transform fd;
    public GameObject blackBox;
	public AudioClip soundErro;
    public AudioClip soundClik;
    public AudioClip soundLevelClik;
    /// <summary>
    /// Static, so every instance and other scripts share one total; Awake and Start both reset it
    /// before summing.
    /// </summary>
    [NonSerialized]public static int tatalScoreStage = 0;
    public Camera cam;
    public LayerMask lay;
    /// <summary>
    /// Shared by both input handlers; each raycast overwrites it.
    /// </summary>
    public RaycastHit hit;
    /// <summary>
    /// True routes input through OnTouch, false through OnMuse.
    /// </summary>
    public bool enaTouch = true;
    /// <summary>
    /// True while the overlay fades out and Escape or "e" is accepted; set false just before a
    /// scene load so the overlay fades back in.
    /// </summary>
    bool enaFather = true;
    public void  Awake (){
        blackBox.renderer.enabled = true;
        enaFather = true;
        // GetInt returns 0 for a missing key, so a first run starts on stage 1.
        if (PlayerPrefs.GetInt ("Stage") == 0) PlayerPrefs.SetInt ("Stage", 1);
        tatalScoreStage = 0;
        // Reads keys "ScoreStage{stage}level1" through "level10"; for stage 2 that is
        // "ScoreStage2level1" to "ScoreStage2level10".
        for(int i=1;i<10+1;i++)tatalScoreStage +=PlayerPrefs .GetInt ("ScoreStage"+PlayerPrefs .GetInt ("Stage") +"level"+i);
        //调用移动脚本 初始化
         MovementAndScale.OnAwakeMove(cam,fd, 0.5f ,0 );
         MovementAndScale.OnAwakeScale(cam, fd, 3, 0.5f);
        // Only levels 1 to 9 are checked, and the highest one scoring above 1 wins: if levels 1 to
        // 3 score above 1, Level becomes 4. If none do, Level keeps its saved value.
        for (int x = 1; x < 10; x++) {
            if (PlayerPrefs.GetInt ("ScoreStage"+ PlayerPrefs.GetInt ("Stage")+"level"+ x) > 1) PlayerPrefs.SetInt ("Level", x+1);
            
        }
    }
    /// <summary>
    /// Repeats Awake's setup; the total is zeroed again first, so running both does not double it.
    /// </summary>
    public void  Start (){
        blackBox.renderer.enabled = true;
        enaFather = true;
        if (PlayerPrefs.GetInt ("Stage") == 0) PlayerPrefs.SetInt ("Stage", 1);
        tatalScoreStage = 0;
        for (int i = 1; i < 10 + 1; i++)tatalScoreStage += PlayerPrefs.GetInt("ScoreStage" + PlayerPrefs.GetInt("Stage") + "level" + i);
        //调用移动脚本 初始化
        MovementAndScale.OnAwakeMove(cam, fd, 0.5f, 0);
        MovementAndScale.OnAwakeScale(cam, fd, 3, 0.5f);
        for (int x = 1; x < 10; x++) {
            if (PlayerPrefs.GetInt("ScoreStage" + PlayerPrefs.GetInt("Stage") + "level" + x) > 1) PlayerPrefs.SetInt("Level", x + 1);
        }
    }
	public void  Update (){
        if (enaFather)
        {
            //淡出
            float a = Mathf.Clamp(blackBox.renderer.material.color.a - 0.5f * Time.deltaTime, 0, 1);
           
            Color tempcolor = blackBox.renderer.material.color;
            tempcolor.a = a;
            blackBox.renderer.material.color = tempcolor;
        }
        else
        {
            //淡入
            float a = blackBox.renderer.material.color.a + 3 * Time.deltaTime;

            Color tempcolor = blackBox.renderer.material.color;
            tempcolor.a = a;
            blackBox.renderer.material.color = tempcolor;
        }	
       // A new handler coroutine starts every frame; its body runs at once up to any yield, which
       // is how input is polled each frame.
       if (!enaTouch)StartCoroutine(OnMuse());else StartCoroutine(OnTouch());
        // Escape and "e" are blocked once the fade-in has begun, so holding Escape calls Goto once.
        if ((Input.GetKey(KeyCode.Escape)|| Input.GetKeyDown("e"))&&enaFather)
        {
            StartCoroutine(Goto());
        }
	}
    /// <summary>
    /// Clearing enaFather first starts the fade-in and stops further Escape presses from starting
    /// more loads; the one-second wait lets the click sound and the fade play.
    /// </summary>
    public IEnumerator Goto()
    {
        enaFather = false;
        transform.audio.clip = soundClik;
        audio.Play();
        audio.loop = false;
        yield return new WaitForSeconds(1);

        Application.LoadLevel("Stages");
    }
    public IEnumerator OnMuse()
    {
        // While the button is held, the Play or Back texture under the cursor switches to its
        // pressed image.
        if (Input.GetMouseButton(0))
        {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 50000, lay))
            {
                if (hit.collider.name == "Play") hit.transform.renderer.material.mainTexture = buttonTexchange[1];
                if (hit.collider.name == "Back") hit.transform.renderer.material.mainTexture = buttonTexchange[3];
            }
        }
        // On release, both buttons get their normal textures back before the hit is acted on.
        if (Input.GetMouseButtonUp(0))
        {
            //松开后材质复原
            objButton[0].renderer.material.mainTexture = buttonTexchange[0];
            objButton[1].renderer.material.mainTexture = buttonTexchange[2];

            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 5000, lay))
            {
                // Play works on stage 1, or when the previous stage's level 10 scored above 1;
                // stage 3 checks "ScoreStage2level10". Otherwise only the error sound plays.
                if (hit.collider.name == "Play") if (PlayerPrefs.GetInt("ScoreStage" + (PlayerPrefs.GetInt("Stage") - 1) + "level" + 10) > 1 || PlayerPrefs.GetInt("Stage") == 1)
                    {
                        enaFather = false;
                        transform.audio.clip = soundClik;
                        audio.Play();
                        audio.loop = false;
                        yield return new WaitForSeconds(1);
                        // Scene name is built from the saved stage and level: stage 2, level 4
                        // gives "StageLevel-2+4".
                        Application.LoadLevel("StageLevel-" + PlayerPrefs.GetInt("Stage") + "+" + PlayerPrefs.GetInt("Level"));
                    }
                    else
                    {

                        transform.audio.clip = soundErro;
                        audio.Play();
                        audio.loop = false;

                    }

                if (hit.collider.name == "Back") {
                    enaFather = false;
                    transform.audio.clip = soundClik;
                    audio.Play();
                    audio.loop = false;
                    yield return new WaitForSeconds(1);
                    Application.LoadLevel("Stages");
                }
                // Level buttons only store the choice and play a sound; the chosen level is loaded
                // when Play is pressed.
                if (hit.collider.name == "Level1") { SounddLevelClik(); PlayerPrefs.SetInt("Level", 1); }
                if (hit.collider.name == "Level2") { SounddLevelClik(); PlayerPrefs.SetInt("Level", 2); }
                if (hit.collider.name == "Level3") { SounddLevelClik(); PlayerPrefs.SetInt("Level", 3); }
                if (hit.collider.name == "Level4") { SounddLevelClik(); PlayerPrefs.SetInt("Level", 4); }
                if (hit.collider.name == "Level5") { SounddLevelClik(); PlayerPrefs.SetInt("Level", 5); }
                if (hit.collider.name == "Level6") { SounddLevelClik(); PlayerPrefs.SetInt("Level", 6); }
                if (hit.collider.name == "Level7") { SounddLevelClik(); PlayerPrefs.SetInt("Level", 7); }
                if (hit.collider.name == "Level8") { SounddLevelClik(); PlayerPrefs.SetInt("Level", 8); }
                if (hit.collider.name == "Level9") { SounddLevelClik(); PlayerPrefs.SetInt("Level", 9); }
                if (hit.collider.name == "Level10") { SounddLevelClik(); PlayerPrefs.SetInt("Level", 10); }
            }
        }
    }
   /// <summary>
   /// Swaps the shared AudioSource's clip, so it cuts off any sound already playing.
   /// </summary>
   public void SounddLevelClik()
    {
        transform.audio.clip = soundLevelClik;
        audio.Play();
        audio.loop = false;

    }

    /// <summary>
    /// Touch counterpart of OnMuse. It reads only the first touch, raycasts from Camera.main
    /// instead of cam, and reaches 50 units.
    /// </summary>
    public IEnumerator OnTouch()
    {
        if (Input.touchCount > 0)
        {
            Touch theTouch = Input.GetTouch(0);
            Ray ray = Camera.main.ScreenPointToRay(theTouch.position);
            {
                if (Physics.Raycast(ray, out hit,50, lay))
                {
                    // Began and Moved both show the pressed texture, so it follows the finger onto
                    // a button.
                    if (theTouch.phase == TouchPhase.Began)
                    {
                        if (hit.collider.name == "Play") hit.transform.renderer.material.mainTexture = buttonTexchange[1];
                        if (hit.collider.name == "Back") hit.transform.renderer.material.mainTexture = buttonTexchange[3];
                    }
                    if (theTouch.phase == TouchPhase.Moved)
                    {
                        if (hit.collider.name == "Play") hit.transform.renderer.material.mainTexture = buttonTexchange[1];
                        if (hit.collider.name == "Back") hit.transform.renderer.material.mainTexture = buttonTexchange[3];
                    }
                    // Ended applies the same rules as a mouse release: Play with the stage check,
                    // Back, and the ten level choices.
                    if (theTouch.phase == TouchPhase.Ended)
                    {
                        //松开后材质复原
                        objButton[0].renderer.material.mainTexture = buttonTexchange[0];
                        objButton[1].renderer.material.mainTexture = buttonTexchange[2];

                        if (hit.collider.name == "Play") if (PlayerPrefs.GetInt("ScoreStage" + (PlayerPrefs.GetInt("Stage") - 1) + "level" + 10) > 1 || PlayerPrefs.GetInt("Stage") == 1)  
                            {
                                enaFather = false;
                                transform.audio.clip = soundClik;
                                audio.Play();
                                audio.loop = false;
                                yield return new WaitForSeconds(1);
                                Application.LoadLevel("StageLevel-" + PlayerPrefs.GetInt("Stage") + "+" + PlayerPrefs.GetInt("Level"));
                            }
                            else
                            {

                                transform.audio.clip = soundErro;
                                audio.Play();
                                audio.loop = false;
                            
                            }

                        if (hit.collider.name == "Back")
                        {
                            enaFather = false;
                            transform.audio.clip = soundClik;
                            audio.Play();
                            audio.loop = false;
                            yield return new WaitForSeconds(1);
                            Application.LoadLevel("Stages");
                        }
                        if (hit.collider.name == "Level1") { SounddLevelClik(); PlayerPrefs.SetInt("Level", 1); }
                        if (hit.collider.name == "Level2") { SounddLevelClik(); PlayerPrefs.SetInt("Level", 2); }
                        if (hit.collider.name == "Level3") { SounddLevelClik(); PlayerPrefs.SetInt("Level", 3); }
                        if (hit.collider.name == "Level4") { SounddLevelClik(); PlayerPrefs.SetInt("Level", 4); }
                        if (hit.collider.name == "Level5") { SounddLevelClik(); PlayerPrefs.SetInt("Level", 5); }
                        if (hit.collider.name == "Level6") { SounddLevelClik(); PlayerPrefs.SetInt("Level", 6); }
                        if (hit.collider.name == "Level7") { SounddLevelClik(); PlayerPrefs.SetInt("Level", 7); }
                        if (hit.collider.name == "Level8") { SounddLevelClik(); PlayerPrefs.SetInt("Level", 8); }
                        if (hit.collider.name == "Level9") { SounddLevelClik(); PlayerPrefs.SetInt("Level", 9); }
                        if (hit.collider.name == "Level10") { SounddLevelClik(); PlayerPrefs.SetInt("Level", 10); }
                     }
                    // A cancelled touch only restores the textures and triggers nothing.
                    if (theTouch.phase == TouchPhase.Canceled)
                    {
                        //松开后材质复原
                        objButton[0].renderer.material.mainTexture = buttonTexchange[0];
                        objButton[1].renderer.material.mainTexture = buttonTexchange[2];
                    }
                }
            }
        }
    }


	

}
