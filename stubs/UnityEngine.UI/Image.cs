// Stand-in for Unity UI's Image: the sprite and colour it would show (nothing is drawn).
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		Sprite currentSprite;
		Color currentColor = Color.white;

		public Sprite sprite
		{
			get { return currentSprite; }
			set { currentSprite = value; }
		}

		public Color color
		{
			get { return currentColor; }
			set { currentColor = value; }
		}
	}
}
