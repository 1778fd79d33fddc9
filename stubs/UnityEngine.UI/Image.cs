// Stand-in for Unity UI's Image: the sprite and colour it would show (nothing is drawn).
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
}
