// Stand-in for the Unity engine: renderers, materials, text, sound, the camera, the screen and
// immediate-mode GUI, written from what the game's scripts call. Nothing is drawn or heard: state is
// kept so that it can be read.
using System;

namespace UnityEngine
{
	/// <summary>A blank texture: there is no art to load.</summary>
	public class Texture2D : Object
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture2D mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			if (propertyName == "_MainTex") mainTextureOffset = offset;
		}

		public void SetTextureScale(string propertyName, Vector2 scale)
		{
			if (propertyName == "_MainTex") mainTextureScale = scale;
		}

		internal Material Clone()
		{
			return (Material)MemberwiseClone();
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material own;

		public Material material
		{
			get { return own ?? (own = new Material()); }
			set { own = value; }
		}
	}

	public class LineRenderer : Renderer
	{
		internal Vector3[] positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position)
		{
			positions[index] = position;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public float characterSize = 1;
		public float lineSpacing = 1;
		public float tabSize = 4;
		public int fontSize;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Animation : Behaviour
	{
		internal int plays;

		public void Play()
		{
			plays++;
		}
	}

	public class AudioClip : Object
	{
		readonly float seconds;

		public AudioClip(float length)
		{
			seconds = length;
		}

		public float length { get { return seconds; } }
	}

	/// <summary>Plays in real time: a clip that does not loop stops once its length has passed.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		bool playing;
		float startedAt;

		public void Play()
		{
			playing = true;
			startedAt = Time.realtime;
		}

		public void Stop()
		{
			playing = false;
		}

		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Time.realtime - startedAt < clip.length); }
		}
	}

	/// <summary>An orthographic camera looking along +z; its rotation is not used.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (GameObject g in Host.objects)
				{
					if (!g.destroyed && g.tag == "MainCamera" && g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
				}
				return null;
			}
		}

		/// <summary>Screen pixels (from the bottom left) to world space; z is the distance from the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x / Screen.width * 2 - 1) * w, c.y + (position.y / Screen.height * 2 - 1) * h, c.z + position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), Vector3.forward);
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}

	/// <summary>There is nothing to draw gizmos on.</summary>
	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}
	}

	/// <summary>Controls are recorded in Host.Drawn; a button is true in the frame that the left mouse
	/// button is released inside it.</summary>
	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			Host.Drawn.Add(new Host.Control("Button", position, text));
			return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		public static void Label(Rect position, string text)
		{
			Host.Drawn.Add(new Host.Control("Label", position, text));
		}
	}

	/// <summary>Stacks its controls down the left side, from the top, for each OnGUI call.</summary>
	public static class GUILayout
	{
		internal static float top;

		static Rect Next()
		{
			Rect r = new Rect(0, top, 200, 20);
			top += 22;
			return r;
		}

		public static bool Button(string text)
		{
			return GUI.Button(Next(), text);
		}

		public static void Label(string text)
		{
			GUI.Label(Next(), text);
		}
	}
}
