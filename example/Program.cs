// The main menu on the engine stand-in: builds the menu's objects as its scene holds them, presses and
// releases the mouse over one button (the argument, MenuPlay by default) and runs frames until a
// level is loaded or the game quits.
using System;
using UnityEngine;

static class Program
{
	static GameObject Part(string name, float x, float y)
	{
		GameObject g = new GameObject(name);
		g.AddComponent(typeof(Renderer));
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	static int Main(string[] args)
	{
		string pressed = args.Length > 0 ? args[0] : "MenuPlay";
		string[] names = { "MenuPlay", "MenuSetting", "MenuExit", "MenuScore" };
		Host.Reset("Loading", "menu");
		Camera cam = null;
		Host.Build(() =>
		{
			GameObject camera = new GameObject("Main Camera");
			camera.tag = "MainCamera";
			camera.transform.position = new Vector3(0, 0, -10);
			cam = (Camera)camera.AddComponent(typeof(Camera));
			Transform[] buttons = new Transform[4];
			for (int i = 0; i < 4; i++)
			{
				buttons[i] = Part(names[i], -3 + 2 * i, 0).transform;
				buttons[i].gameObject.AddComponent(typeof(Collider));
			}
			GameObject window = new GameObject("MenuWindow");
			window.AddComponent(typeof(AudioSource));
			MenuWindow menu = (MenuWindow)window.AddComponent(typeof(MenuWindow));
			menu.objButton = buttons;
			menu.buttonTexchange = new Texture2D[8];
			for (int i = 0; i < 8; i++) menu.buttonTexchange[i] = new Texture2D(4, 4);
			menu.blackBox = Part("blackBox", 0, 0);
			menu.fd = Part("fd", 0, 0).transform;
			menu.exity = Part("exity", 0, 0).transform;
			menu.exity2 = Part("exity2", 0, 0).transform;
			menu.soundClik = new AudioClip(0.2f);
			menu.cam = cam;
			menu.lay = ~0;
			menu.enaTouch = false;
		});
		Transform button = GameObject.Find(pressed).transform;
		float h = cam.orthographicSize, w = h * Screen.width / Screen.height;
		Vector3 screen = new Vector3((button.position.x / w + 1) / 2 * Screen.width, (button.position.y / h + 1) / 2 * Screen.height, 0);
		Host.Frame();
		Host.MouseDown(screen);
		Host.Frame();
		Host.MouseUp(screen);
		for (int frames = 0; frames < 600 && Host.Loaded.Count == 0 && !Host.Quitted; frames++) Host.Frame();
		Console.WriteLine(Host.Quitted ? "Quit called" : Host.Loaded.Count > 0 ? "Loaded " + Host.Loaded[0] : "Nothing happened");
		return 0;
	}
}
