// Stand-in for Unity's Renderer and SpriteRenderer: what would be drawn (enabled, material, sprite, colour);
// nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		bool isEnabled = true;
		Material mat;

		public bool enabled
		{
			get { return isEnabled; }
			set { isEnabled = value; }
		}

		// Like Unity, a renderer always has a material to hand out.
		public Material material
		{
			get
			{
				if (mat == null)
					mat = new Material();
				return mat;
			}
			set { mat = value; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
}
