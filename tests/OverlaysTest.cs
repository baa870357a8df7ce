/*
 * Builds one overlay object per test and drives it with mouse, keys or GUI clicks through Host,
 * then checks PlayerPrefs, audio state, drawn labels and console output.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class OverlaysTest
{
	[Fact]
	public void VolumeKnobStartsAtThreeTenthsAndDraggingSetsTheVolume()
	{
		Scenes.Fresh();
		SwepAudioBackGraund volume = null;
		Host.Build(() =>
		{
			Scenes.Cam();
			volume = Scenes.Add<SwepAudioBackGraund>(Scenes.Obj("volume"));
			volume.swepOBJ = Scenes.Obj("Sweper", typeof(Collider), typeof(Renderer)).transform;
			Scenes.Fill(volume, null);
		});
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("backgraunmusic"));
		Assert.Equal(1.8f, volume.swepOBJ.localPosition.x, 4);
		// unit is a tenth of the screen height, one world unit if the camera's view is ten units
		// tall. At 0.3 the knob sits at x = 1.8, six units per whole volume.
		float unit = Screen.height / 10f;
		Vector3 knob = Scenes.ScreenOf(volume.swepOBJ);
		Host.MouseDown(knob);
		Host.Frame();
		// Dragging 1.2 units right moves the knob from 1.8 to 3.0, which is 0.5 at six units per
		// volume.
		Host.MouseMove(knob + new Vector3(1.2f * unit, 0, 0));
		Host.Frame();
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("backgraunmusic"), 3);
		Assert.Same(volume.soundIconOn, volume.soundIconBOj.renderer.material.mainTexture);
		// Four units left would put the knob at x = -2.2; the volume is expected to stop at 0 and
		// switch the icon off.
		Host.MouseMove(knob - new Vector3(4 * unit, 0, 0));
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetFloat("backgraunmusic"));
		Assert.Same(volume.soundIconOff, volume.soundIconBOj.renderer.material.mainTexture);
		Host.MouseUp(knob);
		Host.Frame();
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetFloat("backgraunmusic"));
	}

	[Fact]
	public void MusicIsMadeOnceAndKeptUntilTheMenuLoads()
	{
		Scenes.Fresh();
		PlayerPrefs.SetFloat("backgraunmusic", 0.4f);
		AudioClip clip = new AudioClip(10);
		GameObject prefab = Host.Prefab(() => Scenes.Add<DontDestroyOnLoad>(Scenes.Obj("music", typeof(AudioSource))).gameObject);
		Action scene = () =>
		{
			DontDestroyOnLoadNoInsta sound = Scenes.Add<DontDestroyOnLoadNoInsta>(Scenes.Obj("sound"));
			sound.SoundBackGraund = prefab;
			sound.soundClip = clip;
		};
		// Both scenes build the same objects, so the second load checks that no second music
		// object appears.
		Host.Scene("Stages", scene);
		Host.Scene("LevelsWindow", scene);
		Application.LoadLevel("Stages");
		Host.Frame();
		GameObject music = GameObject.Find("SoundBackGraund");
		Assert.Equal(0.4f, music.audio.volume);
		Assert.True(music.audio.loop && music.audio.isPlaying);
		Assert.Same(clip, music.audio.clip);
		Application.LoadLevel("LevelsWindow");
		Host.Frame();
		Assert.Same(music, Assert.Single(Host.objects, g => g.name == "SoundBackGraund"));
		Application.LoadLevel("menu");
		Host.Frame();
		Assert.False(music);
	}

	[Fact]
	public void TimeKeysSetTheTimeScaleAndTheTimeIsLabelled()
	{
		Scenes.Fresh();
		Host.Build(() => Scenes.Add<ff>(Scenes.Obj("ff")));
		string[] keys = { "g", "h", "j", "s" };
		float[] scales = { 0, 1, 10, 0.2f };
		for (int i = 0; i < 4; i++)
		{
			// Scenes.Key presses, runs one frame, then releases, so each key's effect is read
			// after a single frame.
			Scenes.Key(keys[i]);
			Assert.Equal(scales[i], Time.timeScale);
		}
		Assert.Equal(Time.timeSinceLevelLoad.ToString("f2"), Host.Drawn[0].text);
	}

	[Fact]
	public void TextButtonsChangeTheTextMesh()
	{
		Scenes.Fresh();
		TextMesh text = null;
		Host.Build(() => Scenes.Add<ef>(Scenes.Obj("ef")).text = text = Scenes.Add<TextMesh>(Scenes.Obj("text")));
		// ClickGui finds the drawn control by its label and flips y, because GUI rects count from
		// the top and mouse positions from the bottom.
		Scenes.ClickGui("characterSize+");
		Scenes.ClickGui("lineSpacing-");
		Scenes.ClickGui("tabSize+");
		Scenes.ClickGui("fontSize-");
		Assert.Equal(new[] { 1.2f, 0.5f, 4.5f, -1 }, new[] { text.characterSize, text.lineSpacing, text.tabSize, text.fontSize });
	}

	[Fact]
	public void FramesPerSecondShowsTheRateOrTurnsItselfOff()
	{
		Scenes.Fresh();
		FramesPerSecond shown = null, bare = null;
		Host.Build(() =>
		{
			shown = Scenes.Add<FramesPerSecond>(Scenes.Obj("fps", typeof(GUIText)));
			bare = Scenes.Add<FramesPerSecond>(Scenes.Obj("bare"));
		});
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		// Console output is captured to read the missing-GUIText message, and it is restored
		// before any assert can throw.
		Console.SetOut(printed);
		Host.Run(0.4f);
		Console.SetOut(console);
		Assert.Equal("", shown.guiText.text);
		Host.Run(0.2f);
		// The label is empty at 0.4 seconds and reads 60.00 at 0.6, so the first reading appears
		// after about half a second.
		Assert.Equal("60.00", shown.guiText.text);
		Assert.False(bare.enabled);
		Assert.Contains("FramesPerSecond needs a GUIText component!", printed.ToString());
	}
}
