// Stand-in for Unity's Sprite: a rectangle of a texture with a pivot, at 100 pixels per world unit.
namespace UnityEngine
{
	public class Sprite : Object
	{
		Texture2D tex;
		Rect area;
		Vector2 pivotPixels;
		const float pixelsPerUnit = 100f;

		Sprite()
		{
		}

		// pivot is relative to the rectangle (0.5, 0.5 = its centre), as in Unity.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			var sprite = new Sprite();
			sprite.tex = texture;
			sprite.area = rect;
			sprite.pivotPixels = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
			return sprite;
		}

		public Texture2D texture
		{
			get { return tex; }
		}

		// Local bounds in world units around the pivot.
		public Bounds bounds
		{
			get
			{
				float ppu = pixelsPerUnit;
				var size = new Vector3(area.width / ppu, area.height / ppu, 0f);
				var center = new Vector3((area.width * 0.5f - pivotPixels.x) / ppu, (area.height * 0.5f - pivotPixels.y) / ppu, 0f);
				return new Bounds(center, size);
			}
		}
	}
}
