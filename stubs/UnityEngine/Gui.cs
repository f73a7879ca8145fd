// Stand-in for Unity 4's immediate-mode GUI, GUIText, input and screen, plain: what a control draws becomes a
// line of the screen that the host prints; a click hits the buttons and text fields under it.
using System.Globalization;

namespace UnityEngine
{
	public static class Screen
	{
		/// <summary>
		/// Fixed here; in Unity these are the real screen's pixels.
		/// </summary>
		public const int width = 379;
		public const int height = 607;
	} // class Screen

	public enum KeyCode { Escape }

	public static class Input
	{
		// Set by the host for one frame: a touch in GUI coordinates, a key, typed text.
		public static Vector2? click;
		public static KeyCode? key;
		public static string typed;

		public static bool GetMouseButtonDown(int button)
		{
			// Any button number gets the click here; Unity tells the buttons apart.
			return click != null;
		}

		public static bool GetKey(KeyCode code)
		{
			return key == code;
		}
	} // class Input

	public enum EventType { Layout, MouseUp, KeyDown, Repaint }

	// The GUI event that OnGUI is called for.
	public class Event
	{
		public static Event current = new Event();
		public EventType type;
	} // class Event

	public static class GUI
	{
		public static int depth;
		public static bool enabled = true;
		public static GUISkin skin;
		static string nextControlName;
		internal static string focusedControl;
		static Vector2 offset;

		static Rect Place(Rect r)
		{
			return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
		}

		static void Draw(string kind, Rect r, string what)
		{
			if (Event.current.type != EventType.Repaint)
				return;
			var p = Place(r);
			Engine.screen.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1:0},{2:0} {3:0}x{4:0} {5}{6}", kind, p.x, p.y, p.width, p.height, what, enabled || kind == "label" ? "" : " (disabled)"));
		}

		static bool Hit(Rect r)
		{
			return enabled && Event.current.type == EventType.MouseUp && Place(r).Contains(Input.click.Value);
		}

		public static void Label(Rect position, string text)
		{
			Draw("label", position, text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("label", position, text == "" ? style.name : text);
		}

		public static void Label(Rect position, Texture2D image)
		{
			Draw("label", position, image.name);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("button", position, text == "" ? style.name : text);
			return Hit(position);
		}

		public static bool Button(Rect position, Texture2D image, GUIStyle style)
		{
			Draw("button", position, image.name);
			return Hit(position);
		}

		public static void SetNextControlName(string name)
		{
			nextControlName = name;
		}

		public static string GetNameOfFocusedControl()
		{
			return focusedControl ?? "";
		}

		// A click focuses the field under it and takes the focus from it elsewhere; typed text goes to the focused one.
		public static string TextField(Rect position, string text)
		{
			var name = nextControlName;
			nextControlName = null;
			if (Event.current.type == EventType.MouseUp)
				focusedControl = Hit(position) ? name : null;
			var focused = focusedControl != null && focusedControl == name;
			if (focused && Event.current.type == EventType.KeyDown)
				text += Input.typed;
			Draw("field", position, "\"" + text + "\"" + (focused ? " (focused)" : ""));
			return text;
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			// Only shifts later controls here; Unity also clips them to position.
			offset = new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			offset = Vector2.zero;
		}
	} // class GUI

	public enum TextAnchor { MiddleCenter }

	public class GUIStyleState
	{
		public Color textColor;
	} // class GUIStyleState

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public Font font;
		public RectOffset padding;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	} // class GUIStyle

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle textField = new GUIStyle();
	} // class GUISkin

	public class RectOffset
	{
		public int left, right, top, bottom;

		public RectOffset(int left, int right, int top, int bottom)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}
	} // class RectOffset

	public class Material
	{
		public Color color = Color.white;
	} // class Material

	// A text drawn on the screen at a viewport position; its material is its own, as Unity instances it.
	public class GUIText : Component
	{
		public string text;
		public int fontSize;
		Material instance;

		public Material material { get { return instance ?? (instance = new Material()); } }
	} // class GUIText
} // namespace UnityEngine
