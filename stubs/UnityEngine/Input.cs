// Stand-in for Unity's Input: what the host set for this frame. The pointer is one mouse button (0);
// GetMouseButtonUp is true for the frame after the host's SetMouse let go, GetKeyDown for the
// frame after PressKey; these per-frame flags are cleared at the end of each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public static class Input
	{
		static Vector3 pointer;
		static bool held, up;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		// Screen pixels, (0,0) at the bottom left of the Screen.
		public static Vector3 mousePosition
		{
			get { return pointer; }
		}

		public static bool GetMouseButtonUp(int button)
		{
			// Unlike Unity, buttons 1 and 2 never report a release here.
			return button == 0 && up;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		// Host: the pointer is at screenPos, pressed or not; a change of `held` makes Down/Up for one frame.
		public static void SetMouse(Vector3 screenPos, bool held)
		{
			pointer = screenPos;
			if (!held && Input.held)
				up = true;
			Input.held = held;
		}

		// Host: the key goes down for the next frame.
		public static void PressKey(KeyCode key)
		{
			keysDown.Add(key);
		}

		internal static void EndFrame()
		{
			up = false;
			keysDown.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
			held = false;
			pointer = Vector3.zero;
		}
	}
}
