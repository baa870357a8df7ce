/*
 * Drives each menu window built by Scenes.Window with clicks, taps or Escape, then checks the
 * saved PlayerPrefs, the labels and the scene loaded after the wait in Scenes.Loads. Score keys
 * follow the ScoreStage{stage}level{level} pattern, and the stage screens are expected to total
 * one stage's keys.
 */
using UnityEngine;
using Xunit;

public class MenusTest
{
	/// <summary>
	/// There are four buttons, so index 3 is MenuBack and index 4 presses Escape through
	/// Scenes.Press; both expect difficulty 0, so neither path may store one.
	/// </summary>
	[Theory]
	[InlineData(0, 2f, "Stages")]
	[InlineData(1, 1f, "Stages")]
	[InlineData(2, 0.3f, "Stages")]
	[InlineData(3, 0f, "menu")]
	[InlineData(4, 0f, "menu")]
	public void DifficultyIsSavedAndLeadsOn(int button, float difficulty, string scene)
	{
		Scenes.Fresh();
		MenuDifficultyWindow w = Scenes.Window<MenuDifficultyWindow>(false, null, "MenuEasy", "MenuNormal", "MenuHard", "MenuBack");
		Scenes.Press(w.objButton, button);
		Scenes.Loads(scene);
		Assert.Equal(difficulty, PlayerPrefs.GetFloat("Difficulty"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void StageChoiceStepsWithinTheTenStagesAndTotalsTheirScores(bool touch)
	{
		Scenes.Fresh();
		// Two scores on stage 2 total 123 and one on stage 10 totals 7; stage 1 has none, so its
		// total is 0.
		PlayerPrefs.SetInt("ScoreStage2level1", 100);
		PlayerPrefs.SetInt("ScoreStage2level10", 23);
		PlayerPrefs.SetInt("ScoreStage10level5", 7);
		string[] names = { "UpStage", "DownStage", "Play", "Back" };
		StageWindow w = Scenes.Window<StageWindow>(touch, null, names);
		Assert.Equal(1, PlayerPrefs.GetInt("Stage"));
		Scenes.Press(w.objButton, 0, touch);
		Assert.Equal(123, StageWindow.tatalScoreStage);
		// Two downs from stage 2 reach 1 and stay there; eleven ups from 1 stop at 10.
		for (int i = 0; i < 2; i++) Scenes.Press(w.objButton, 1, touch);
		Assert.Equal(1, PlayerPrefs.GetInt("Stage"));
		Assert.Equal(0, StageWindow.tatalScoreStage);
		for (int i = 0; i < 11; i++) Scenes.Press(w.objButton, 0, touch);
		Assert.Equal(10, PlayerPrefs.GetInt("Stage"));
		Assert.Equal(7, StageWindow.tatalScoreStage);
		Scenes.Press(w.objButton, 2, touch);
		Scenes.Loads("LevelsWindow");
		// A new window is built because the Play press loaded another scene; its Back button must
		// lead to MenuDifficulty.
		Scenes.Press(Scenes.Window<StageWindow>(touch, null, names).objButton, 3, touch);
		Host.Run(1.1f);
		Assert.Equal("MenuDifficulty", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, "Setting")]
	[InlineData(1, "GameInfo")]
	[InlineData(2, null)]
	[InlineData(3, "menu")]
	[InlineData(4, "menu")]
	public void SettingsMenuLeadsOnOrOpensTheVideo(int button, string scene)
	{
		Scenes.Fresh();
		// Index 2 opens one URL instead of loading a scene; index 4 is past the four buttons and
		// presses Escape.
		MenuSettingWindow w = Scenes.Window<MenuSettingWindow>(false, null, "MenuSetting", "MenuGameInfo", "MenuHowToPlay", "MenuBack");
		Scenes.Press(w.objButton, button);
		if (scene != null) Scenes.Loads(scene);
		else Assert.Equal(new[] { "http://www.youtube.com/watch?v=U2e8r3usj9g" }, Host.OpenedUrls);
	}

	[Fact]
	public void StageSettingsStepResetAndShowTheStageAndItsTotal()
	{
		Scenes.Fresh();
		PlayerPrefs.SetInt("ScoreStage1level1", 1234);
		PlayerPrefs.SetInt("ScoreStage1level2", 5);
		PlayerPrefs.SetInt("ScoreStage2level3", 42);
		aniSpriteStageForSetting digits = null;
		string[] names = { "ResetStage", "UpStage", "DownStage", "MenuBack", "MenuMode" };
		StageWindowForSetting w = Scenes.Window<StageWindowForSetting>(false, s =>
		{
			digits = Scenes.Add<aniSpriteStageForSetting>(s.gameObject);
			Scenes.Fill(digits, null);
			Scenes.Digits(digits);
		}, names);
		Host.Frame();
		// Digits run least significant first: stage 1 shows as 1, 0, and the total 1234 + 5 = 1239
		// shows as 9, 3, 2, 1, 0.
		Assert.Equal(new[] { 1, 0, 9, 3, 2, 1, 0 }, System.Array.ConvertAll(new[] { digits.numn[0], digits.numn[1], digits.numnScore[0], digits.numnScore[1], digits.numnScore[2], digits.numnScore[3], digits.numnScore[4] }, Scenes.Digit));
		Scenes.Click(w.objButton[2]);
		Assert.Equal(1, PlayerPrefs.GetInt("Stage"));
		// Twelve ups from stage 1 stop at 10, shown as 0, 1; eight downs then reach stage 2, whose
		// only score is 42.
		for (int i = 0; i < 12; i++) Scenes.Click(w.objButton[1]);
		Assert.Equal(10, PlayerPrefs.GetInt("Stage"));
		Assert.Equal(new[] { 0, 1 }, new[] { Scenes.Digit(digits.numn[0]), Scenes.Digit(digits.numn[1]) });
		for (int i = 0; i < 8; i++) Scenes.Click(w.objButton[2]);
		Assert.Equal(42, StageWindowForSetting.tatalScoreStage);
		// Reset zeroes the shown stage's total, must leave a key for its level 10, and must keep
		// stage 1's scores untouched.
		Scenes.Click(w.objButton[0]);
		Assert.Equal(0, StageWindowForSetting.tatalScoreStage);
		Assert.True(PlayerPrefs.HasKey("ScoreStage2level10"));
		Assert.Equal(1234, PlayerPrefs.GetInt("ScoreStage1level1"));
		Scenes.Click(w.objButton[4]);
		// The mode screen loads after two seconds, not one.
		Scenes.Loads("Mode", 2);
		Scenes.Click(Scenes.Window<StageWindowForSetting>(false, null, names).objButton[3]);
		Host.Run(2.1f);
		Assert.Equal("MenuSetting", Application.loadedLevelName);
	}

	[Fact]
	public void ControlModeStepsThroughFiveModesAndWraps()
	{
		Scenes.Fresh();
		MenuModeWindow w = Scenes.Window<MenuModeWindow>(false, null, "MenuBack", "MenuChange");
		Assert.Equal("1", w.totalScore.text);
		// Labels show the mode plus one: four clicks reach mode 4, labelled 5, and a fifth click
		// wraps to 0.
		for (int i = 0; i < 4; i++) Scenes.Click(w.objButton[1]);
		Assert.Equal(4, PlayerPrefs.GetInt("Mode"));
		Assert.Equal("5", w.totalScore.text);
		Scenes.Click(w.objButton[1]);
		Assert.Equal(0, PlayerPrefs.GetInt("Mode"));
		Assert.Equal("1", w.totalScore.text);
		Scenes.Click(w.objButton[0]);
		Scenes.Loads("Setting");
	}

	[Fact]
	public void GameInfoShowsTheSumOfAllScores()
	{
		Scenes.Fresh();
		// The keys are spread over stages 1, 5 and 10, so the sum 1000 + 200 + 30 = 1230 covers
		// the whole range.
		PlayerPrefs.SetInt("ScoreStage1level1", 1000);
		PlayerPrefs.SetInt("ScoreStage10level10", 200);
		PlayerPrefs.SetInt("ScoreStage5level7", 30);
		MenuGameInfoWindow w = Scenes.Window<MenuGameInfoWindow>(false, null, "MenuBack");
		Assert.Equal("1230", w.totalScore.text);
		Scenes.Click(w.objButton[0]);
		Scenes.Loads("MenuSetting");
	}

	[Fact]
	public void LiteSubmitOpensTheStoreOrGoesBack()
	{
		Scenes.Fresh();
		MenuSubmitWindow1 w = Scenes.Window<MenuSubmitWindow1>(false, null, "MenuFull", "MenuBack");
		Scenes.Click(w.objButton[0]);
		Assert.StartsWith("https://market.android.com/details?id=", Assert.Single(Host.OpenedUrls));
		Scenes.Click(w.objButton[1]);
		Scenes.Loads("MenuScore");
	}

	[Theory]
	[InlineData(0, "MenuScore")]
	[InlineData(1, "menu")]
	public void LastLevelScreenLeadsToTheScoresOrTheMenu(int button, string scene)
	{
		Scenes.Fresh();
		// There is one button, so index 1 is Escape, which must lead to menu.
		LastLevelWindow w = Scenes.Window<LastLevelWindow>(false, null, "MenuSubmit");
		Scenes.Press(w.objButton, button);
		Scenes.Loads(scene);
	}
}
