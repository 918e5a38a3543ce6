// A stand-in for the Unity engine: Input (keys, touches and mouse buttons, set by the host's calls) and Touch.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		// Down during this frame only; held until let go; touches during this frame only.
		// The host's presses and touches wait for the next frame.
		static HashSet<string> pressed = new HashSet<string>();
		static List<Touch> touches = new List<Touch>();
		internal static HashSet<string> pressedNext = new HashSet<string>();
		internal static List<Touch> touchesNext = new List<Touch>();
		internal static HashSet<string> held = new HashSet<string>();
		internal static HashSet<int> mouseButtons = new HashSet<int>();

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKeyDown(string name)
		{
			return pressed.Contains(name);
		}

		public static bool GetKey(string name)
		{
			return pressed.Contains(name) || held.Contains(name);
		}

		public static bool GetMouseButton(int button)
		{
			return mouseButtons.Contains(button);
		}

		internal static void BeginFrame()
		{
			pressed = pressedNext;
			touches = touchesNext;
			pressedNext = new HashSet<string>();
			touchesNext = new List<Touch>();
		}

		internal static void EndFrame()
		{
			pressed.Clear();
			touches.Clear();
		}

		internal static void Clear()
		{
			EndFrame();
			pressedNext.Clear();
			touchesNext.Clear();
			held.Clear();
			mouseButtons.Clear();
		}
	}
}
