/*
 * Loads a stage 2, level 3 scene built by Level, plays it for a set time, moves the player onto
 * the win trigger, and checks the saved score, the count-up and the next-level load. The static
 * player, winTouch and panel fields hold what Level builds, so PlayAndWin and the asserts can
 * reach them.
 */
using UnityEngine;
using Xunit;

public class WinLevelTest
{
	static GameObject player, winTouch;
	static ButtonAndTextManager panel;

	/// <summary>A level scene of stage 2, level 3, as its objects join the level's classes.</summary>
	static void Level(bool touch)
	{
		panel = Scenes.Window<ButtonAndTextManager>(touch, b =>
		{
			player = Scenes.Obj("Player", typeof(Rigidbody), typeof(Collider), typeof(Renderer));
			player.tag = "Player";
			player.transform.position = new Vector3(-4, 0, 5);
			winTouch = Scenes.Obj("WinTouch", typeof(Collider));
			winTouch.collider.isTrigger = true;
			winTouch.transform.position = new Vector3(4, 0, 5);
			WinToNextLevel win = Scenes.Add<WinToNextLevel>(winTouch);
			win.stage = 2;
			win.level = 3;
			Scenes.Fill(Scenes.Add<TimerMinets>(Scenes.Obj("Timer", typeof(Renderer), typeof(AudioSource))), null);
			foreach (System.Type digits in new[] { typeof(ScoreUnm), typeof(StageAndLevelNumber) })
			{
				MonoBehaviour d = (MonoBehaviour)Scenes.Obj(digits.Name).AddComponent(digits);
				Scenes.Fill(d, null);
				Scenes.Digits(d);
			}
		}, "PlayAgain", "BackToMaun", "Message", "ContinuedPlay", "NextLevel", "ScorePanel", "StageBanner");
	}

	/// <summary>
	/// The score is tenths of the seconds left of 180: after 10 seconds plus the 0.1 touch, (180 -
	/// 10.1) × 10 ≈ 1699.
	/// </summary>
	static int PlayAndWin(float seconds)
	{
		Host.Run(seconds);
		player.transform.position = winTouch.transform.position;
		Host.Run(0.1f);
		return (int)((180 - TimerMinets.playTime) * 10);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void WinSavesTheScoreCountsItUpAndNextLevelLoadsTheNextLevel(bool touch)
	{
		Scenes.Fresh();
		Host.Scene("StageLevel-2+3", () => Level(touch));
		Application.LoadLevel("StageLevel-2+3");
		Host.Frame();
		int score = PlayAndWin(10);
		Assert.InRange(score, 1690, 1710);
		Assert.True(WinToNextLevel.enaWinTimeStop);
		Assert.Equal(score, PlayerPrefs.GetInt("ScoreStage2level3"));
		float stopped = TimerMinets.playTime;
		Host.Run(4);
		Assert.Equal(stopped, TimerMinets.playTime);
		Assert.Equal(score, WinToNextLevel.numUpcount);
		Transform next = panel.objButton[4];
		// NextLevel is expected to have slid to the centre, x near 0, before it is pressed.
		Assert.InRange(next.position.x, -0.1f, 0.1f);
		if (touch) Scenes.Tap(next);
		else Scenes.Click(next);
		Host.Run(1.1f);
		Assert.Equal("StageLevel-2+4", Application.loadedLevelName);

		Application.LoadLevel("StageLevel-2+3");
		Host.Frame();
		// Reloading clears enaWinTimeStop, so the timer runs again.
		Assert.False(WinToNextLevel.enaWinTimeStop);
		// A slower win near 1600 must not replace the saved, higher score.
		Assert.InRange(PlayAndWin(20), 1500, 1610);
		Assert.Equal(score, PlayerPrefs.GetInt("ScoreStage2level3"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ScoreDigitsShowASmallCount()
	{
		Host.Reset();
		ScoreUnm digits = null;
		Host.Build(() =>
		{
			digits = Scenes.Add<ScoreUnm>(Scenes.Obj("ScoreUnm"));
			Scenes.Fill(digits, null);
			Scenes.Digits(digits);
		});
		WinToNextLevel.numUpcount = 3;
		Host.Frame();
		Assert.Equal(3, Scenes.Digit(digits.numn[0]));
		// A one-digit count hides the tens digit.
		Assert.False(digits.numn[1].renderer.enabled);
	}

	[Fact]
	public void LevelTenLeadsToLevelOneOfTheNextStage()
	{
		Host.Reset();
		Host.Build(() =>
		{
			WinToNextLevel win = Scenes.Add<WinToNextLevel>(Scenes.Obj("WinTouch"));
			win.stage = 4;
			win.level = 10;
		});
		// These are set as soon as the object is built: level 10 of stage 4 leads to level 1 of
		// stage 5.
		Assert.Equal(5, WinToNextLevel.nexStage);
		Assert.Equal(1, WinToNextLevel.nexLevel);
	}
}
