using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The host's part in the tests: builds a scene's objects, sets what the inspector would set,
/// and gives input where the device would.</summary>
static class Scenes
{
	public static Camera cam;
	static int slot;

	/// <summary>A new run: the host reset, and the statics that a level's own scripts clear on Awake cleared.</summary>
	public static void Fresh()
	{
		Host.Reset("Loading", "menu");
		WinToNextLevel.enaWinTimeStop = WallHitReloadLevel.enaReloadBox = HitDamagThing.enaHitDamagThing = TimerMinets.enaButtonUp = false;
		TimerMinets.minutes = TimerMinets.playTime = 0;
	}

	public static T Add<T>(GameObject g) where T : Component
	{
		return (T)g.AddComponent(typeof(T));
	}

	public static GameObject Obj(string name, params Type[] parts)
	{
		GameObject g = new GameObject(name);
		foreach (Type t in parts) g.AddComponent(t);
		return g;
	}

	public static Camera Cam()
	{
		GameObject g = Obj("Main Camera", typeof(Camera));
		g.tag = "MainCamera";
		g.transform.position = new Vector3(0, 0, -10);
		slot = 0;
		return cam = g.GetComponent<Camera>();
	}

	/// <summary>A button with a collider, on a grid of free places in front of the camera.</summary>
	public static Transform Button(string name)
	{
		GameObject g = Obj(name, typeof(Renderer), typeof(Collider));
		g.transform.position = new Vector3(-5 + 2 * (slot % 6), 3 - 2 * (slot / 6), 0);
		slot++;
		return g.transform;
	}

	public static Vector3 ScreenOf(Transform t)
	{
		float h = cam.orthographicSize, w = h * Screen.width / Screen.height;
		Vector3 d = t.position - cam.transform.position;
		return new Vector3((d.x / w + 1) / 2 * Screen.width, (d.y / h + 1) / 2 * Screen.height, 0);
	}

	public static void Click(Transform t)
	{
		Host.MouseDown(ScreenOf(t));
		Host.Frame();
		Host.MouseUp(ScreenOf(t));
		Host.Frame();
	}

	public static void Tap(Transform t)
	{
		Host.Touch(ScreenOf(t), TouchPhase.Began);
		Host.Frame();
		Host.Touch(ScreenOf(t), TouchPhase.Ended);
		Host.Frame();
	}

	/// <summary>A button clicked or tapped; a number past the buttons is the Escape key.</summary>
	public static void Press(Transform[] buttons, int button, bool touch = false)
	{
		if (button >= buttons.Length) Key("escape");
		else if (touch) Tap(buttons[button]);
		else Click(buttons[button]);
	}

	/// <summary>The scene loads after its wait and not before.</summary>
	public static void Loads(string scene, float wait = 1)
	{
		Host.Run(wait - 0.1f);
		Assert.Empty(Host.Loaded);
		Host.Run(0.2f);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	public static void ClickGui(string text)
	{
		Host.Frame();
		Rect r = Host.Drawn.Find(c => c.text == text).rect;
		Vector3 p = new Vector3(r.x + r.width / 2, Screen.height - r.y - r.height / 2, 0);
		Host.MouseDown(p);
		Host.Frame();
		Host.MouseUp(p);
		Host.Frame();
	}

	/// <summary>A digit sheet of ten columns in one row, so digit d sits at texture offset d / 10.</summary>
	public static void Digits(object sprite)
	{
		foreach (string f in new[] { "columnSize", "rowSize", "totalFrames", "framesPerSecond" }) sprite.GetType().GetField(f).SetValue(sprite, f == "columnSize" || f == "totalFrames" ? 10 : 1);
	}

	public static int Digit(GameObject g)
	{
		return (int)Math.Round(g.renderer.material.mainTextureOffset.x * 10);
	}

	public static void Key(string name)
	{
		Host.KeyDown(name);
		Host.Frame();
		Host.KeyUp(name);
	}

	/// <summary>A window's scene: camera, buttons, and the window with its empty fields filled as the
	/// inspector fills them; more sets the rest before Awake.</summary>
	public static T Window<T>(bool touch, Action<T> more, params string[] buttons) where T : MonoBehaviour
	{
		T window = null;
		Host.Build(() =>
		{
			Cam();
			window = Add<T>(Obj(typeof(T).Name, typeof(AudioSource), typeof(Renderer)));
			Fill(window, Array.ConvertAll(buttons, Button));
			typeof(T).GetField("enaTouch")?.SetValue(window, touch);
			if (more != null) more(window);
		});
		return window;
	}

	public static void Fill(object o, Transform[] buttons)
	{
		foreach (FieldInfo f in o.GetType().GetFields())
		{
			Type t = f.FieldType;
			if (f.IsStatic || (t.IsClass && f.GetValue(o) != null)) continue;
			object v = null;
			if (t == typeof(Transform[])) v = buttons;
			else if (t == typeof(Texture2D[])) v = Array.ConvertAll(new int[10], i => new Texture2D(4, 4));
			else if (t == typeof(Texture2D)) v = new Texture2D(4, 4);
			else if (t == typeof(AudioClip)) v = new AudioClip(0.5f);
			else if (t == typeof(Camera)) v = cam;
			else if (t == typeof(LayerMask)) v = (LayerMask)~0;
			else if (t == typeof(GameObject)) v = Obj(f.Name, typeof(Renderer));
			else if (t == typeof(Transform)) v = Obj(f.Name, typeof(Renderer)).transform;
			else if (t == typeof(TextMesh)) v = Add<TextMesh>(Obj(f.Name));
			else if (t == typeof(TextMesh[])) v = Array.ConvertAll(new int[10], i => Add<TextMesh>(Obj(f.Name + i)));
			else if (t == typeof(GameObject[])) v = Array.ConvertAll(new int[5], i => Obj(f.Name + i, typeof(Renderer)));
			if (v != null) f.SetValue(o, v);
		}
	}
}
