// Stand-in for Unity's 2D colliders (Collider2D, BoxCollider2D, PolygonCollider2D) and Bounds.
// A collider is an axis-aligned world box (rotation ignored): center = transform.position + offset * lossyScale,
// size = size * |lossyScale| (a polygon: 1 x 1).
// Every overlapping pair counts as a trigger pair (Triggers.cs), as the scenes carry no Rigidbody2D.
using System;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		// The local box (before the transform's scale), centered on offset.
		internal virtual Vector2 LocalSize
		{
			get { return new Vector2(1f, 1f); }
		}

		internal void WorldBox(out float minX, out float minY, out float maxX, out float maxY)
		{
			Transform t = transform;
			Vector3 s = t.lossyScale;
			Vector3 p = t.position;
			Vector2 size = LocalSize;
			float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y;
			float hx = Math.Abs(size.x * s.x) * 0.5f, hy = Math.Abs(size.y * s.y) * 0.5f;
			minX = cx - hx;
			maxX = cx + hx;
			minY = cy - hy;
			maxY = cy + hy;
		}

	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);

		internal override Vector2 LocalSize
		{
			get { return size; }
		}
	}

	// Its outline isn't kept: a 1 x 1 box.
	public class PolygonCollider2D : Collider2D
	{
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}
	}
}
