// Stand-in for Unity's Camera (orthographic, looking down -z at its transform's x, y) and Screen (fixed 800 x 480).
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		// The first enabled Camera on an active scene object.
		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.cameras)
					if (!c.destroyed && c.enabledFlag && c.go.activeInHierarchy)
						return c;
				return null;
			}
		}

		// Screen pixels (z: distance in front of the camera) to a world point.
		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			Vector3 p = transform.position;
			float unitsPerPixel = 2f * orthographicSize / Screen.height;
			return new Vector3(p.x + (screen.x - Screen.width * 0.5f) * unitsPerPixel,
				p.y + (screen.y - Screen.height * 0.5f) * unitsPerPixel,
				p.z + screen.z);
		}

		// A world point to screen pixels (z: distance in front of the camera).
		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 p = transform.position;
			float pixelsPerUnit = Screen.height / (2f * orthographicSize);
			return new Vector3((world.x - p.x) * pixelsPerUnit + Screen.width * 0.5f,
				(world.y - p.y) * pixelsPerUnit + Screen.height * 0.5f,
				world.z - p.z);
		}
	}

	public static class Screen
	{
		public static int width
		{
			get { return 800; }
		}

		public static int height
		{
			get { return 480; }
		}
	}
}
