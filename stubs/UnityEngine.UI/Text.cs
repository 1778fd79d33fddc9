// Stand-in for Unity UI's Text: the string it would show and its colour (nothing is drawn).
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = string.Empty;

		public Color color = new Color(50f / 255f, 50f / 255f, 50f / 255f, 1f);
	}
}
