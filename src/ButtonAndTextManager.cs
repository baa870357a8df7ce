/*
 * Runs the in-game overlay that slides buttons, a message, a score bar and a fading background
 * onto the screen when play stops, then slides them off when a button is chosen. Each frame,
 * Update starts whenIsActiv while nothing is moving. It reads static flags from other classes
 * (wall hit, timer, damage, win) plus the Escape and "e" keys, and sets enaMoveForwrd. MoveForwrd
 * then moves the elements in and polls touch or mouse input through OnTouch and OnMuse. A released
 * button calls falseIfBress, which switches to MoveBack for 1.2 seconds and may reload the scene,
 * load the menu or load the next level.
 */
using System;

[Serializable]
public class ButtonAndTextManager : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Indexed by fixed position from 0 to 6, so it needs at least seven entries: 2 shows the
	/// message, 3 appears on exit, 4 and 5 appear on win, and 6 is moved by StageAndLevel.
	/// </summary>
	public UnityEngine.Transform[] objButton;

	/// <summary>
	/// Message textures: 0 for a wall hit, 1 for the timer running out, 2 for a damage hit.
	/// </summary>
	public UnityEngine.Texture2D[] textTchange;

	/// <summary>
	/// Needs eight entries: even indices are the normal looks that are restored on release, and odd
	/// indices are the pressed looks for PlayAgain, BackToMaun, ContinuedPlay and NextLevel.
	/// </summary>
	public UnityEngine.Texture2D[] buttonTexchange;

	public UnityEngine.Transform scoreBarMove;

	public UnityEngine.Transform backGraund;

	private bool enaMoveForwrd;

	private bool enaMoveBack;

	private bool enaWin;

	private bool enaExit;

	/// <summary>
	/// Lets the win layout of objButton 0 and 1 be applied only once per scene.
	/// </summary>
	private bool enaWinChange = true;

	private bool enaStageAndLevel = true;

	private float countStageAndLevel;

	/// <summary>
	/// Gates makeShureIsFalse so its reset runs once.
	/// </summary>
	private bool enamakeShureIsFalse = true;

	private bool enaBackRaundInCont;

	/// <summary>
	/// Counter for StopTime; it goes up 0.035 per call and passes 2 on the 58th call (57 × 0.035 =
	/// 1.995, 58 × 0.035 = 2.03).
	/// </summary>
	private float withe;

	public UnityEngine.Camera cam;

	public UnityEngine.LayerMask lay;

	/// <summary>
	/// Shared by OnMuse and OnTouch, and overwritten by every raycast.
	/// </summary>
	public UnityEngine.RaycastHit hit;

	/// <summary>
	/// While true, only touch input is handled; mouse input through OnMuse runs only when this is
	/// false.
	/// </summary>
	public bool enaTouch = true;

	public virtual void Awake()
	{
		// timeScale is global and is not reset by a scene load, so a frozen value left by StopTime
		// must be cleared here.
		UnityEngine.Time.timeScale = 1;
		backGraund.renderer.enabled = true;
		enaMoveForwrd = false;
		enaMoveBack = false;
		enaWin = false;
		enaExit = false;
		enaBackRaundInCont = false;
		// The static flag outlives a scene reload, so it is cleared before whenIsActiv could read
		// it and show the overlay again.
		WallHitReloadLevel.enaReloadBox = false;
		// Each element gets its start placement and size relative to cam; the Movement calls later
		// move them from these spots.
		MovementAndScale.OnAwakeMove(cam, objButton[2], 0.5f, 2f);
		MovementAndScale.OnAwakeScale(cam, objButton[2], 1.8f, 0.5f);
		MovementAndScale.OnAwakeMove(cam, objButton[0], -1f, 0.5f);
		MovementAndScale.OnAwakeScale(cam, objButton[0], 1.6f, 0.6f);
		MovementAndScale.OnAwakeMove(cam, objButton[1], 2f, 0.2f);
		MovementAndScale.OnAwakeScale(cam, objButton[1], 1.6f, 0.6f);
		MovementAndScale.OnAwakeMove(cam, objButton[3], 2f, 0.8f);
		MovementAndScale.OnAwakeScale(cam, objButton[3], 1.6f, 0.6f);
		MovementAndScale.OnAwakeMove(cam, objButton[4], 2f, 0.6f);
		MovementAndScale.OnAwakeScale(cam, objButton[4], 1.6f, 0.6f);
		MovementAndScale.OnAwakeMove(cam, objButton[5], 0.5f, 2f);
		MovementAndScale.OnAwakeScale(cam, objButton[5], 1.6f, 0.3f);
		UnityEngine.Vector3 localScale = scoreBarMove.localScale;
		// The score bar starts empty and is widened only when a win shows it.
		localScale.x = 0f;
		scoreBarMove.localScale = localScale;
		MovementAndScale.OnAwakeMove(cam, backGraund, 0.5f, 0.5f);
		MovementAndScale.OnAwakeMove(cam, objButton[6], 0.5f, 0.06f);
		MovementAndScale.OnAwakeScale(cam, objButton[6], 1.3f, 0.2f);
	}

	public virtual void Update()
	{
		if (enaMoveForwrd)
		{
			// A new MoveForwrd coroutine starts every frame while the flag is set, so each
			// movement step acts as a per-frame update.
			StartCoroutine_Auto(MoveForwrd());
		}
		if (enaMoveBack)
		{
			MoveBack();
		}
		if (!enaMoveBack && !enaMoveForwrd)
		{
			// Overlay triggers are checked only while nothing is sliding in or out.
			StartCoroutine_Auto(whenIsActiv());
		}
		if (enaStageAndLevel)
		{
			StageAndLevel();
		}
	}

	public virtual System.Collections.IEnumerator MoveForwrd()
	{
		if (!enaWin && !enaExit)
		{
			// The message text comes in only for losses and damage, not for exit or win.
			Movement.MovementY(cam, objButton[2], 0.8f, 10);
		}
		if (enaExit && !enaWin)
		{
			Movement.MovementX(cam, objButton[3], 0.5f, 10);
			// Freezes the game after about 58 frames of the exit panel sliding in.
			StopTime();
		}
		if (!enaExit && enaWin)
		{
			Movement.MovementX(cam, objButton[4], 0.5f, 10);
			Movement.MovementY(cam, objButton[5], 0.84f, 10);
			UnityEngine.Vector3 localScale = scoreBarMove.localScale;
			// Width scales with the static count; for example, a count of 1000 gives an x scale of
			// 0.55.
			localScale.x = WinToNextLevel.numUpcount * 0.00055f;
			scoreBarMove.localScale = localScale;
		}
		Movement.MovementX(cam, objButton[0], 0.5f, 10);
		Movement.MovementX(cam, objButton[1], 0.5f, 10);
		// Raises alpha by 0.02 per frame and stops once it passes 0.8.
		if (!(backGraund.renderer.material.color.a > 0.8f))
		{
			UnityEngine.Color color = backGraund.renderer.material.color;
			color.a = backGraund.renderer.material.color.a + 0.02f;
			backGraund.renderer.material.color = color;
		}
		StartCoroutine_Auto(OnTouch());
		if (!enaTouch)
		{
			// With exit, timeScale soon becomes 0, and a scaled WaitForSeconds would then never
			// finish, so the wait is skipped.
			if (!enaExit)
			{
				yield return new UnityEngine.WaitForSeconds(1);
			}
			StartCoroutine_Auto(OnMuse());
		}
	}

	public virtual void MoveBack()
	{
		Movement.MovementY(cam, objButton[2], 2f, 10);
		Movement.MovementX(cam, objButton[3], 2f, 10);
		Movement.MovementX(cam, objButton[0], -1f, 10);
		Movement.MovementX(cam, objButton[1], 2f, 10);
		Movement.MovementX(cam, objButton[4], 2f, 10);
		Movement.MovementY(cam, objButton[5], 2f, 10);
		// Continuing fades the background to transparent for play; any other choice raises alpha
		// toward full cover while the next scene loads.
		if (enaBackRaundInCont)
		{
			if (!(backGraund.renderer.material.color.a < 0f))
			{
				UnityEngine.Color color = backGraund.renderer.material.color;
				color.a = backGraund.renderer.material.color.a - 0.01f;
				backGraund.renderer.material.color = color;
			}
		}
		else if (!(backGraund.renderer.material.color.a > 1f))
		{
			UnityEngine.Color color = backGraund.renderer.material.color;
			color.a = backGraund.renderer.material.color.a + 0.02f;
			backGraund.renderer.material.color = color;
		}
	}

	public virtual System.Collections.IEnumerator OnMuse()
	{
		// While the button is held, the pointed-at button shows its pressed texture.
		if (UnityEngine.Input.GetMouseButton(0))
		{
			UnityEngine.Ray ray = cam.ScreenPointToRay(UnityEngine.Input.mousePosition);
			if (UnityEngine.Physics.Raycast(ray, out hit, 5000f, lay))
			{
				if (hit.collider.name == "PlayAgain")
				{
					hit.transform.renderer.material.mainTexture = buttonTexchange[1];
				}
				if (hit.collider.name == "BackToMaun")
				{
					hit.transform.renderer.material.mainTexture = buttonTexchange[3];
				}
				if (hit.collider.name == "ContinuedPlay")
				{
					hit.transform.renderer.material.mainTexture = buttonTexchange[5];
				}
				if (hit.collider.name == "NextLevel")
				{
					hit.transform.renderer.material.mainTexture = buttonTexchange[7];
				}
			}
		}
		if (UnityEngine.Input.GetMouseButtonUp(0))
		{
			// On release, all four buttons return to their normal textures before the click is
			// acted on.
			objButton[0].renderer.material.mainTexture = buttonTexchange[0];
			objButton[1].renderer.material.mainTexture = buttonTexchange[2];
			objButton[3].renderer.material.mainTexture = buttonTexchange[4];
			objButton[4].renderer.material.mainTexture = buttonTexchange[6];
			UnityEngine.Ray ray2 = cam.ScreenPointToRay(UnityEngine.Input.mousePosition);
			if (UnityEngine.Physics.Raycast(ray2, out hit, 5000f, lay))
			{
				if (hit.collider.name == "PlayAgain")
				{
					StartCoroutine_Auto(falseIfBress());
					// The one-second wait lets MoveBack slide the overlay out before the scene
					// changes.
					yield return new UnityEngine.WaitForSeconds(1);
					UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
				}
				if (hit.collider.name == "BackToMaun")
				{
					StartCoroutine_Auto(falseIfBress());
					yield return new UnityEngine.WaitForSeconds(1);
					UnityEngine.Application.LoadLevel("menu");
				}
				if (hit.collider.name == "ContinuedPlay")
				{
					// No scene load here; falseIfBress restores timeScale, and the background
					// fades out so play resumes.
					enaBackRaundInCont = true;
					StartCoroutine_Auto(falseIfBress());
				}
				if (hit.collider.name == "NextLevel")
				{
					StartCoroutine_Auto(falseIfBress());
					yield return new UnityEngine.WaitForSeconds(1);
					// The scene name is built from the static values; stage 2 and level 3 give
					// "StageLevel-2+3".
					UnityEngine.Application.LoadLevel("StageLevel-" + WinToNextLevel.nexStage + "+" + WinToNextLevel.nexLevel);
				}
			}
		}
	}

	public virtual System.Collections.IEnumerator OnTouch()
	{
		// Only the first touch is read, and it casts from Camera.main with a 50-unit range instead
		// of cam with 5000.
		if (UnityEngine.Input.touchCount > 0)
		{
			UnityEngine.Touch theTouch = UnityEngine.Input.GetTouch(0);
			UnityEngine.Ray ray = UnityEngine.Camera.main.ScreenPointToRay(theTouch.position);
			if (UnityEngine.Physics.Raycast(ray, out hit, 50f, lay))
			{
				if (theTouch.phase == UnityEngine.TouchPhase.Began)
				{
					if (hit.collider.name == "PlayAgain")
					{
						hit.transform.renderer.material.mainTexture = buttonTexchange[1];
					}
					if (hit.collider.name == "BackToMaun")
					{
						hit.transform.renderer.material.mainTexture = buttonTexchange[3];
					}
					if (hit.collider.name == "ContinuedPlay")
					{
						hit.transform.renderer.material.mainTexture = buttonTexchange[5];
					}
					if (hit.collider.name == "NextLevel")
					{
						hit.transform.renderer.material.mainTexture = buttonTexchange[7];
					}
				}
				if (theTouch.phase == UnityEngine.TouchPhase.Moved)
				{
					if (hit.collider.name == "PlayAgain")
					{
						hit.transform.renderer.material.mainTexture = buttonTexchange[1];
					}
					if (hit.collider.name == "BackToMaun")
					{
						hit.transform.renderer.material.mainTexture = buttonTexchange[3];
					}
					if (hit.collider.name == "ContinuedPlay")
					{
						hit.transform.renderer.material.mainTexture = buttonTexchange[5];
					}
					if (hit.collider.name == "NextLevel")
					{
						hit.transform.renderer.material.mainTexture = buttonTexchange[7];
					}
				}
				// A button acts only if the finger is still over it when the touch ends.
				if (theTouch.phase == UnityEngine.TouchPhase.Ended)
				{
					objButton[0].renderer.material.mainTexture = buttonTexchange[0];
					objButton[1].renderer.material.mainTexture = buttonTexchange[2];
					objButton[3].renderer.material.mainTexture = buttonTexchange[4];
					objButton[4].renderer.material.mainTexture = buttonTexchange[6];
					if (hit.collider.name == "PlayAgain")
					{
						StartCoroutine_Auto(falseIfBress());
						yield return new UnityEngine.WaitForSeconds(1);
						UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
					}
					if (hit.collider.name == "BackToMaun")
					{
						StartCoroutine_Auto(falseIfBress());
						yield return new UnityEngine.WaitForSeconds(1);
						// Loads the menu by build index 1, while OnMuse loads it by name.
						UnityEngine.Application.LoadLevel(1);
					}
					if (hit.collider.name == "ContinuedPlay")
					{
						enaBackRaundInCont = true;
						StartCoroutine_Auto(falseIfBress());
					}
					if (hit.collider.name == "NextLevel")
					{
						StartCoroutine_Auto(falseIfBress());
						yield return new UnityEngine.WaitForSeconds(1);
						UnityEngine.Application.LoadLevel("StageLevel-" + WinToNextLevel.nexStage + "+" + WinToNextLevel.nexLevel);
					}
				}
				// A canceled touch only restores the normal textures and triggers nothing.
				if (theTouch.phase == UnityEngine.TouchPhase.Canceled)
				{
					objButton[0].renderer.material.mainTexture = buttonTexchange[0];
					objButton[1].renderer.material.mainTexture = buttonTexchange[2];
					objButton[3].renderer.material.mainTexture = buttonTexchange[4];
					objButton[4].renderer.material.mainTexture = buttonTexchange[6];
				}
			}
		}
	}

	public virtual System.Collections.IEnumerator falseIfBress()
	{
		// Resetting withe lets StopTime count from zero on the next exit.
		withe = 0f;
		enaExit = false;
		enaWin = false;
		enaMoveForwrd = false;
		enaMoveBack = true;
		// Unfreezing time here is what lets this wait and the caller's one-second wait finish.
		UnityEngine.Time.timeScale = 1;
		yield return new UnityEngine.WaitForSeconds(1.2f);
		enaBackRaundInCont = false;
		// Clearing both move flags hands control back to whenIsActiv on the next Update.
		enaMoveBack = false;
		enaMoveForwrd = false;
	}

	public virtual void StopTime()
	{
		if (!enaMoveBack)
		{
			withe += 0.035f;
			// Time is frozen once the counter exceeds 2, and only if it is not already frozen.
			if (!(withe <= 2) && UnityEngine.Time.timeScale != 0)
			{
				UnityEngine.Time.timeScale = 0;
			}
		}
	}

	public virtual System.Collections.IEnumerator whenIsActiv()
	{
		// During normal play the background fades by 0.01 per frame until alpha drops below 0.
		if (!WallHitReloadLevel.enaReloadBox && !(TimerMinets.minutes >= 2.99f) && !enaWin && !enaExit)
		{
			if (!(backGraund.renderer.material.color.a < 0f))
			{
				float alpha = backGraund.renderer.material.color.a - 0.01f;
				UnityEngine.Color color = backGraund.renderer.material.color;
				color.a = alpha;
				backGraund.renderer.material.color = color;
			}
		}
		if (WallHitReloadLevel.enaReloadBox == true)
		{
			objButton[2].renderer.material.mainTexture = textTchange[0];
			enaMoveForwrd = true;
		}
		// At 3 minutes the timeout message is shown; from 2.99 minutes on, pausing, winning and
		// the play fade are already blocked.
		if (!(TimerMinets.minutes < 3f))
		{
			objButton[2].renderer.material.mainTexture = textTchange[1];
			enaMoveForwrd = true;
		}
		if (HitDamagThing.enaHitDamagThing == true)
		{
			objButton[2].renderer.material.mainTexture = textTchange[2];
			// The damage message shows for one second before the overlay moves in.
			yield return new UnityEngine.WaitForSeconds(1);
			enaMoveForwrd = true;
		}
		// Escape counts while held, but "e" counts only on the frame it is pressed.
		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape) || UnityEngine.Input.GetKeyDown("e"))
		{
			if (!WallHitReloadLevel.enaReloadBox && !(TimerMinets.minutes >= 2.99f) && !enaWin)
			{
				enaExit = true;
				enaMoveForwrd = true;
			}
		}
		// A win is ignored if a wall hit, a timeout or a pause has already claimed the overlay.
		if (WinToNextLevel.enaWinTimeStop && !WallHitReloadLevel.enaReloadBox && !(TimerMinets.minutes >= 2.99f) && !enaExit)
		{
			enaWin = true;
			if (enaWinChange)
			{
				enaWinChange = false;
				// Moves and resizes the two side buttons for the win panel layout.
				MovementAndScale.OnAwakeMove(cam, objButton[0], -1f, 0.34f);
				MovementAndScale.OnAwakeScale(cam, objButton[0], 1.35f, 0.42f);
				MovementAndScale.OnAwakeMove(cam, objButton[1], 2f, 0.12f);
				MovementAndScale.OnAwakeScale(cam, objButton[1], 1.35f, 0.42f);
			}
			enaMoveForwrd = true;
		}
	}

	public virtual System.Collections.IEnumerator makeShureIsFalse()
	{
		// Repeats Awake's reset of flags and background, then closes the gate after one second.
		if (enamakeShureIsFalse == true)
		{
			backGraund.renderer.enabled = true;
			enaMoveForwrd = false;
			enaMoveBack = false;
			enaWin = false;
			enaExit = false;
			enaBackRaundInCont = false;
			WallHitReloadLevel.enaReloadBox = false;
			yield return new UnityEngine.WaitForSeconds(1);
			enamakeShureIsFalse = false;
		}
	}

	public virtual void StageAndLevel()
	{
		// Counts scaled time; after 4 seconds the banner slides toward -1 with time forced to
		// normal, and after 6 seconds the counter resets and the banner stops.
		countStageAndLevel += UnityEngine.Time.deltaTime;
		if (!(countStageAndLevel <= 4f))
		{
			UnityEngine.Time.timeScale = 1;
			Movement.MovementX(cam, objButton[6], -1f, 5);
		}
		if (!(countStageAndLevel <= 6f))
		{
			enaStageAndLevel = false;
			countStageAndLevel = 0f;
		}
	}

	public virtual void Main()
	{
	}
}
