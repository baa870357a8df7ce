/*
 * Checks the level-choice window by mouse and by touch. Saved scores for stage 2 are expected to
 * open levels 1 to 3 only. Picking level 2 stores it, picking locked level 5 does not, and Play
 * loads StageLevel-2+2. With stage 3 and no scores, Play sounds the error clip and loads nothing,
 * and Back loads Stages.
 */
using UnityEngine;
using Xunit;

public class LevelChoiceTest
{
	static LevelWindowLevels[] levels;

	static LevelWindow Window(bool touch)
	{
		string[] names = { "Play", "Back", "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10" };
		// Eleven slots so that a level number indexes its script; slot 0 stays empty.
		levels = new LevelWindowLevels[11];
		return Scenes.Window<LevelWindow>(touch, w =>
		{
			for (int i = 1; i <= 10; i++)
			{
				// Play and Back take objButton 0 and 1, so level i sits at i + 1.
				LevelWindowLevels l = Scenes.Add<LevelWindowLevels>(w.objButton[i + 1].gameObject);
				Scenes.Fill(l, null);
				// One digit object for levels 1 to 9, two for level 10.
				l.numn = System.Array.ConvertAll(new int[i < 10 ? 1 : 2], n => Scenes.Obj("digit", typeof(Renderer)));
				foreach (GameObject digit in l.numn) digit.renderer.enabled = false;
				l.level1 = l.level2 = i;
				Scenes.Digits(l);
				l.collider.enabled = false;
				levels[i] = l;
			}
		}, names);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void OpenLevelsCanBeChosenAndPlayedAndAClosedStageCannot(bool touch)
	{
		Host.Reset("Loading", "menu");
		PlayerPrefs.SetInt("Stage", 2);
		PlayerPrefs.SetInt("ScoreStage1level10", 500);
		PlayerPrefs.SetInt("ScoreStage2level1", 900);
		PlayerPrefs.SetInt("ScoreStage2level2", 800);
		LevelWindow w = Window(touch);
		Host.Frame();
		for (int i = 1; i <= 10; i++)
		{
			Assert.Equal(i > 3, (bool)levels[i].@lock);
			Assert.Equal(i <= 3, levels[i].numn[0].renderer.enabled);
		}
		System.Action<Transform> press = touch ? (System.Action<Transform>)Scenes.Tap : Scenes.Click;
		press(w.objButton[3]);
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		press(w.objButton[6]);
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		press(w.objButton[0]);
		Host.Run(1.1f);
		Assert.Equal(new[] { "StageLevel-2+2" }, Host.Loaded);

		PlayerPrefs.SetInt("Stage", 3);
		w = Window(touch);
		press(w.objButton[0]);
		Assert.Same(w.soundErro, w.audio.clip);
		Assert.True(w.audio.isPlaying);
		Host.Run(1.5f);
		Assert.Single(Host.Loaded);
		press(w.objButton[1]);
		Host.Run(1.1f);
		Assert.Equal("Stages", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}
}
