using UnityEngine;
using Xunit;

public class LevelTest
{
	static GameObject player;

	/// <summary>
	/// Builds a camera and one object named after the script type with the given extra components,
	/// then adds the script and returns it.
	/// </summary>
	static T One<T>(params System.Type[] parts) where T : MonoBehaviour
	{
		T made = null;
		Host.Build(() =>
		{
			Scenes.Cam();
			made = Scenes.Add<T>(Scenes.Obj(typeof(T).Name, parts));
			Scenes.Fill(made, null);
		});
		return made;
	}

	[Theory]
	[InlineData(0, 0.5f, -0.5f, 315f)]
	[InlineData(1, -0.2f, -0.5f, 315f)]
	[InlineData(2, -0.5f, -0.2f, 315f)]
	[InlineData(3, 0.5f, -0.2f, 45f)]
	[InlineData(4, -0.2f, 0.5f, 45f)]
	public void TiltTurnsTheMazeByModeUntilTheLevelEnds(int mode, float x, float y, float z)
	{
		Scenes.Fresh();
		PlayerPrefs.SetInt("Mode", mode);
		rotate maze = One<rotate>();
		Host.Tilt(new Vector3(x, y, 0));
		Host.Frame();
		Assert.Equal(z, maze.transform.eulerAngles.z, 2);
		// Once the wall flag marks the level as lost, a new tilt must leave the angle where it
		// was.
		WallHitReloadLevel.enaReloadBox = true;
		Host.Tilt(new Vector3(0.1f, 0.1f, 0));
		Host.Frame();
		Assert.Equal(z, maze.transform.eulerAngles.z, 2);
	}

	[Fact]
	public void Rotate1TurnsFromTiltAndItsButtonsReloadAndQuit()
	{
		Scenes.Fresh();
		Host.Scene("StageLevel-1+1", () => One<rotate1>());
		Application.LoadLevel("StageLevel-1+1");
		Host.Frame();
		Host.Tilt(new Vector3(0, 0.5f, 0));
		Host.Frame();
		Assert.Equal(45f, GameObject.Find("rotate1").transform.eulerAngles.z, 2);
		Host.Tilt(new Vector3(0.5f, 0.2f, 0));
		Host.Frame();
		// The angle steps through 45, 135 and then 225 degrees as the tilts change.
		Assert.Equal(135f, GameObject.Find("rotate1").transform.eulerAngles.z, 2);
		Host.Tilt(new Vector3(0, -0.5f, 0));
		Host.Frame();
		Host.Tilt(new Vector3(0.5f, 0.2f, 0));
		Host.Frame();
		Assert.Equal(225f, GameObject.Find("rotate1").transform.eulerAngles.z, 2);
		Scenes.ClickGui("ReLoadGame");
		Assert.Equal(new[] { "StageLevel-1+1", "StageLevel-1+1" }, Host.Loaded);
		Scenes.ClickGui("Exit");
		Assert.True(Host.Quitted);
	}

	[Fact]
	public void SmothRotateLookAtUpAndRotateLevelTurnAsTheySay()
	{
		Scenes.Fresh();
		GameObject center = null;
		Host.Build(() =>
		{
			center = Scenes.Obj("RotsteCenterIdentical");
			center.transform.eulerAngles = new Vector3(0, 0, 90);
			Scenes.Add<SmothRotate>(Scenes.Obj("smooth")).speed = 1;
			Scenes.Add<lookAtUp>(Scenes.Obj("upright")).transform.eulerAngles = new Vector3(0, 0, 30);
			Scenes.Add<RotateLevel>(Scenes.Obj("level")).speed = 30;
		});
		Host.Run(1);
		Assert.InRange(GameObject.Find("smooth").transform.eulerAngles.z, 50f, 70f);
		Assert.Equal(0f, GameObject.Find("upright").transform.eulerAngles.z, 2);
		// Speed 30 over one second gives 30 degrees, checked to whole degrees.
		Assert.Equal(30f, GameObject.Find("level").transform.eulerAngles.z, 0);
	}

	[Fact]
	public void TimerMarksEachMinuteAndEndsAtThree()
	{
		Scenes.Fresh();
		TimerMinets t = One<TimerMinets>(typeof(Renderer), typeof(AudioSource));
		Host.Frame();
		Assert.Same(t.mint0, t.renderer.material.mainTexture);
		Texture2D[] marks = { t.mint1, t.mint2 };
		for (int minute = 1; minute <= 2; minute++)
		{
			Host.Run(60);
			Assert.Same(marks[minute - 1], t.renderer.material.mainTexture);
			Assert.Same(t.soundPass, t.audio.clip);
			Assert.True(t.audio.isPlaying);
		}
		// At 168.1 seconds, about 12 before the end, the end sound loops. At 180.1 the last mark
		// shows, and play time stops growing.
		Host.Run(48.1f);
		Assert.Same(t.soundEnd, t.audio.clip);
		Assert.True(t.audio.loop);
		Assert.False(TimerMinets.enaButtonUp);
		Host.Run(12);
		Assert.Same(t.mint3, t.renderer.material.mainTexture);
		Assert.Same(t.soundPass, t.audio.clip);
		Assert.True(TimerMinets.enaButtonUp);
		float end = TimerMinets.playTime;
		Host.Run(1);
		Assert.Equal(end, TimerMinets.playTime);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void TimerStopsOnAWinALossOrAHit(int flag)
	{
		Scenes.Fresh();
		One<TimerMinets>(typeof(Renderer), typeof(AudioSource));
		Host.Run(1);
		WinToNextLevel.enaWinTimeStop = flag == 0;
		WallHitReloadLevel.enaReloadBox = flag == 1;
		HitDamagThing.enaHitDamagThing = flag == 2;
		float stopped = TimerMinets.playTime;
		Host.Run(1);
		Assert.Equal(stopped, TimerMinets.playTime);
	}

	/// <summary>A level with the loss panel, a timer, a player with a child, a wall, a hazard and a
	/// box whose rigidbody goes at the end.</summary>
	static ButtonAndTextManager Level(bool touch)
	{
		return Scenes.Window<ButtonAndTextManager>(touch, b =>
		{
			Scenes.Fill(Scenes.Add<TimerMinets>(Scenes.Obj("Timer", typeof(Renderer), typeof(AudioSource))), null);
			player = Scenes.Obj("Player", typeof(Rigidbody), typeof(Collider), typeof(Renderer));
			player.tag = "Player";
			player.transform.position = new Vector3(0, -4, 5);
			Scenes.Add<PlayerStop>(player).damegTex = new Texture2D(4, 4);
			Scenes.Obj("glow").transform.parent = player.transform;
			// The loop takes indices 0 and 2 only, so the wall sits at x -4 and the hazard at x 4,
			// both at y 4; index 1 is skipped.
			string[] hazards = { "wall", "", "hazard" };
			for (int i = 0; i < 3; i += 2)
			{
				GameObject h = Scenes.Obj(hazards[i], typeof(Collider), typeof(AudioSource));
				h.collider.isTrigger = true;
				h.transform.position = new Vector3(4 * i - 4, 4, 5);
				if (i == 0) Scenes.Add<WallHitReloadLevel>(h);
				else Scenes.Add<HitDamagThing>(h).sound = new AudioClip(3);
			}
			Scenes.Add<DeleteRigitBody>(Scenes.Obj("box", typeof(Rigidbody)));
		}, "PlayAgain", "BackToMaun", "Message", "ContinuedPlay", "NextLevel", "ScorePanel", "StageBanner");
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void LosingShowsWhyStopsThePlayerAndOffersPlayAgainOrTheMenu(int cause)
	{
		Scenes.Fresh();
		ButtonAndTextManager panel = null;
		// Cause 0 is the wall, 1 the timer running out after 180 seconds, and 2 the hazard; only
		// the hazard case uses touch input.
		Host.Scene("StageLevel-1+1", () => panel = Level(cause == 2));
		Application.LoadLevel("StageLevel-1+1");
		Host.Frame();
		if (cause == 1) Host.Run(180);
		else player.transform.position = GameObject.Find(cause == 0 ? "wall" : "hazard").transform.position;
		Host.Run(0.1f);
		Assert.Equal(cause == 0, WallHitReloadLevel.enaReloadBox);
		Assert.Equal(cause == 2, HitDamagThing.enaHitDamagThing);
		Assert.Same(panel.textTchange[cause], panel.objButton[2].renderer.material.mainTexture);
		AudioSource sound = GameObject.Find("hazard").audio;
		Assert.Equal(cause == 2, sound.isPlaying);
		// At 0.1 seconds only a hazard hit leaves the player's rigidbody; by 0.6 seconds both it
		// and the box's are gone.
		Assert.Equal(cause == 2, (bool)player.rigidbody);
		Assert.True(GameObject.Find("box").rigidbody);
		Host.Run(0.5f);
		Assert.False(player.rigidbody);
		Assert.False(GameObject.Find("box").rigidbody);
		Assert.Equal(cause == 2, player.renderer.material.mainTexture == player.GetComponent<PlayerStop>().damegTex);
		Assert.Equal(cause == 2, !GameObject.Find("glow"));
		Host.Run(2);
		Assert.False(sound.isPlaying);
		// By now the play-again button has slid to x 0 and the message to y 3.
		Assert.InRange(panel.objButton[0].position.x, -0.1f, 0.1f);
		Assert.InRange(panel.objButton[2].position.y, 2.9f, 3.1f);
		if (cause == 0)
		{
			Scenes.Click(panel.objButton[0]);
			Host.Run(1.1f);
			Assert.Equal(new[] { "StageLevel-1+1", "StageLevel-1+1" }, Host.Loaded);
			return;
		}
		Vector3 back = Scenes.ScreenOf(panel.objButton[1]);
		if (cause == 2) Host.Touch(back, TouchPhase.Began);
		else Host.MouseDown(back);
		Host.Frame();
		// Holding the press over Back shows buttonTexchange[3] before the release loads the menu.
		Assert.Same(panel.buttonTexchange[3], panel.objButton[1].renderer.material.mainTexture);
		if (cause == 2) Host.Touch(back, TouchPhase.Ended);
		else Host.MouseUp(back);
		Host.Run(1.1f);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}

	[Theory]
	[InlineData("escape")]
	[InlineData("e")]
	public void PauseStopsTimeOnceInAndContinuedPlayResumes(string key)
	{
		Scenes.Fresh();
		ButtonAndTextManager panel = Level(false);
		Transform banner = panel.objButton[6], pause = panel.objButton[3];
		// The stage banner is centred at 3.9 seconds and has gone past x -13 by 5.4.
		Host.Run(3.9f);
		Assert.InRange(banner.position.x, -0.1f, 0.1f);
		Host.Run(1.5f);
		Assert.True(banner.position.x < -13);
		Scenes.Key(key);
		// Time keeps running for half a second after the key and is stopped by one second.
		Host.Run(0.5f);
		Assert.Equal(1, Time.timeScale);
		Host.Run(0.5f);
		Assert.Equal(0, Time.timeScale);
		Assert.InRange(pause.position.x, -0.1f, 0.1f);
		Scenes.Click(pause);
		Assert.Equal(1, Time.timeScale);
		Host.Run(1);
		Assert.True(pause.position.x > 13);
	}

	[Fact]
	public void ScreenFittingPlacesAndScalesFromTheCamera()
	{
		Scenes.Fresh();
		SettingFitToScreen fit = One<SettingFitToScreen>();
		TimeBarPosScreen bar = null;
		Host.Build(() => bar = Scenes.Add<TimeBarPosScreen>(Scenes.Obj("bar")));
		Host.Frame();
		// Half the view width: a half-height of 5 times 800/600, about 6.67. Fit is expected at
		// (0, -5), scaled to 20 by 2.25, and the bar at the top right, (6.67, 5).
		float right = 5f * Screen.width / Screen.height;
		Assert.Equal(new[] { 0, -5, 3 * right, 0.45f * 5, right, 5 }, new[] { fit.transform.position.x, fit.transform.position.y, fit.transform.localScale.x, fit.transform.localScale.y, bar.transform.position.x, bar.transform.position.y });
	}
}
