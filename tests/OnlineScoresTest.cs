/*
 * Runs the score windows against a local ScoreServer that HttpClient.DefaultProxy routes requests
 * to, seeding scores over HTTP first. Until steps frames while a window's request is in flight;
 * each test then checks labels, loaded scenes and what the server holds.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using UnityEngine;
using Xunit;

public class OnlineScoresTest
{
	/// <summary>A score server on a free port, as the game's proxy, holding these scores.</summary>
	static ScoreServer Server(string secret, params int[] scores)
	{
		ScoreServer server = new ScoreServer(0, secret);
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.Port);
		using (HttpClient client = new HttpClient())
		{
			for (int i = 0; i < scores.Length; i++)
			{
				string name = "p" + i;
				// Port 0 lets the server take a free port. Each seed is signed with Md5 of the
				// name, the score and the server's key joined.
				client.GetStringAsync("http://scores.example/addScore.php?name=" + name + "&score=" + scores[i] + "&hash=" + Md5.Md5Sum(name + scores[i] + secret)).Wait();
			}
		}
		return server;
	}

	static void Until(Func<bool> done)
	{
		// Runs at most 500 rounds of a 10 ms sleep and one frame, about five seconds, and returns
		// without asserting, so callers check the result.
		for (int i = 0; i < 500 && !done(); i++)
		{
			Thread.Sleep(10);
			Host.Frame();
		}
	}

	[Fact]
	public void ScoreWindowShowsTheThreeBestAndOpensItsButtons()
	{
		Server("YOUR_SECRET_KEY", 300, 900, 100, 600);
		string[] buttons = { "MenuScore", "MenuBack", "MenuTop150" }, scenes = { "Scores", "menu", "Top150" };
		for (int i = 0; i < 3; i++)
		{
			Host.Reset("Loading", "menu");
			MenuScoreWindow w = Scenes.Window<MenuScoreWindow>(false, null, buttons);
			Until(() => !w.conecte);
			// Scores 300, 900, 100 and 600 for p0 to p3 rank p1, p3 and p0 at the top.
			Assert.Equal(new[] { "p1", "p3", "p0" }, Array.ConvertAll(w.names, n => n.text)[..3]);
			Scenes.Click(w.objButton[i]);
			Host.Run(1.1f);
			Assert.Equal(scenes[i], Application.loadedLevelName);
		}
	}

	[Fact]
	public void ScoreWindowWithNoServerShowsTheNetworkProblem()
	{
		// Nothing is expected to listen on port 1, so the request fails and the window keeps
		// conecte true.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:1");
		Host.Reset();
		MenuScoreWindow w = Scenes.Window<MenuScoreWindow>(false, null, "MenuScore", "MenuBack", "MenuTop150");
		Until(() => w.conecteText.text != "");
		Assert.Equal("There is a problem in your network", w.conecteText.text);
		Assert.True(w.conecte);
	}

	[Fact]
	public void Top150PagesByTenRowsWithinItsFifteenPages()
	{
		Server("YOUR_SECRET_KEY", 50, 40, 30, 20, 10, 9, 8, 7, 6, 5, 4, 3);
		Host.Reset();
		MenuTop150Window w = Scenes.Window<MenuTop150Window>(false, null, "MenuBack", "UpStage", "DownStage");
		Until(() => !w.conecte);
		Assert.Equal("1", w.numbers[0].text);
		Assert.Equal("10", w.numbers[9].text);
		Assert.Equal("p0", w.names[0].text);
		Assert.Equal("50", w.scores[0].text);
		Scenes.Click(w.objButton[2]);
		Assert.Equal("1", w.numbers[0].text);
		Scenes.Click(w.objButton[1]);
		Assert.Equal("11", w.numbers[0].text);
		Assert.Equal("p10", w.names[0].text);
		Assert.Equal("", w.names[2].text);
		// Fifteen more ups from page 2 stop at page 15, rows 141 to 150.
		for (int i = 0; i < 15; i++) Scenes.Click(w.objButton[1]);
		Assert.Equal("141", w.numbers[0].text);
		Assert.Equal("150", w.numbers[9].text);
		Scenes.Click(w.objButton[0]);
		Host.Run(1.1f);
		Assert.Equal("MenuScore", Application.loadedLevelName);
	}

	static MenuSubmitWindow Submit()
	{
		Host.Reset();
		PlayerPrefs.SetInt("ScoreStage1level1", 1200);
		PlayerPrefs.SetInt("ScoreStage10level10", 34);
		return Scenes.Window<MenuSubmitWindow>(false, null, "MenuSubmit", "MenuInputName");
	}

	[Fact]
	public void SubmitSendsTheNamedTotalAndTheServerListsIt()
	{
		Server("YOUR_SECRET_KEY", 10);
		MenuSubmitWindow w = Submit();
		Assert.Equal("1234", w.totalScore.text);
		Scenes.Click(w.objButton[0]);
		Assert.NotNull(TouchScreenKeyboard.last);
		Host.Run(1.5f);
		Assert.Empty(Host.Loaded);
		TouchScreenKeyboard.last = null;
		Scenes.Click(w.objButton[1]);
		// The three entries expect a trailing plus to blank the name, an inner plus to be removed,
		// and longer input to keep only its first ten characters.
		Host.Type("Ann+");
		Host.Frame();
		Assert.Equal("", w.yourName.text);
		Host.Type("Ann+Lee");
		Host.Frame();
		Assert.Equal("AnnLee", w.yourName.text);
		Host.Type("Ann Lee Smith");
		Host.Frame();
		Assert.Equal("Ann Lee Sm", w.yourName.text);
		Scenes.Click(w.objButton[0]);
		Until(() => Host.Loaded.Count > 0);
		Assert.Equal("Scores has been sent", w.stateScore.text);
		Assert.Equal(new[] { "Top150" }, Host.Loaded);
		using (HttpClient client = new HttpClient())
		{
			// The listing joins fields with plus signs, higher score first; the sent total is 1200
			// + 34 = 1234.
			Assert.StartsWith("+Ann Lee Sm+1234+p0+10+", client.GetStringAsync("http://scores.example/display.php").Result);
		}
	}

	[Fact]
	public void SubmitThatTheServerRefusesSaysSo()
	{
		// The server's key differs from the one the other tests succeed with, so the hash check
		// fails.
		Server("another key");
		MenuSubmitWindow w = Submit();
		Scenes.Click(w.objButton[1]);
		Host.Type("Ann");
		Scenes.Click(w.objButton[0]);
		Until(() => w.stateScore.text == "Send score fail");
		Assert.Equal("Send score fail", w.stateScore.text);
		Assert.Empty(Host.Loaded);
		Host.Run(1);
		Assert.True(w.blackBox.renderer.material.color.a < 1);
		Scenes.Click(w.objButton[0]);
		Assert.Equal("Send Score", w.stateScore.text);
	}
}
