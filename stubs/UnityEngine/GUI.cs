// Stand-in for Unity's immediate-mode GUI (UnityEngine): nothing is drawn; each pass records its
// labels and buttons in Engine.gui, and a button returns true when the pending touch lies in its rect.
namespace UnityEngine
{
	public enum EventType { MouseDown, MouseUp, MouseDrag }

	public class Event
	{
		public static Event current = new Event();
		public EventType type;
		public int button;
		public Vector2 mousePosition, delta;
		public void Use() { }
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public int fontSize;
		public RectOffset padding = new RectOffset();
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public static GUIStyle none => new GUIStyle();
	}

	// What one pass drew: "label" or "button", where (screen pixels, from the top), the text and the image.
	public class GuiItem
	{
		public string kind, text, image;
		public Rect rect;
	}

	public static class GUI
	{
		static Rect? scrollView;
		static Vector2 scrollOffset;

		public static void Label(Rect position, string text, GUIStyle style) => Add("label", position, text, style);

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			GuiItem item = Add("button", position, text, style);
			if (item == null || Engine.touch is not Vector2 touch || !item.rect.Contains(touch)) return false;
			Engine.touch = null;
			return true;
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, GUIStyle horizontal, GUIStyle vertical)
		{
			scrollView = position;
			scrollOffset = new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			scrollView = null;
			scrollOffset = Vector2.zero;
		}

		// What a scroll view clips away is not drawn.
		static GuiItem Add(string kind, Rect r, string text, GUIStyle style)
		{
			Rect screen = new Rect(r.x + scrollOffset.x, r.y + scrollOffset.y, r.width, r.height);
			if (scrollView is Rect view && (screen.y + screen.height <= view.y || screen.y >= view.y + view.height)) return null;
			GuiItem item = new GuiItem { kind = kind, rect = screen, text = text, image = style.normal.background?.name };
			Engine.gui.Add(item);
			return item;
		}
	}
}
