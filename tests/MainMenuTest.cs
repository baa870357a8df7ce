/*
 * Checks that each main-menu button waits about a second before acting: three buttons load their
 * scene and the exit button quits instead.
 */
using System;
using UnityEngine;
using Xunit;

public class MainMenuTest
{
	[Theory]
	[InlineData(0, "MenuDifficulty")]
	[InlineData(1, "MenuSetting")]
	[InlineData(2, null)]
	[InlineData(3, "MenuScore")]
	public void EachButtonLeadsToItsResultAfterOneSecond(int button, string scene)
	{
		Host.Reset("Loading", "menu");
		MenuWindow menu = Scenes.Window<MenuWindow>(false, null, "MenuPlay", "MenuSetting", "MenuExit", "MenuScore");
		Scenes.Click(menu.objButton[button]);
		// 0.9 seconds is just short of the one-second wait, and the extra 0.2 crosses it.
		Host.Run(0.9f);
		Assert.Empty(Host.Loaded);
		Assert.False(Host.Quitted);
		Host.Run(0.2f);
		Assert.Equal(scene == null, Host.Quitted);
		Assert.Equal(scene == null ? new string[0] : new[] { scene }, Host.Loaded);
		Assert.Empty(Host.Errors);
	}
}
