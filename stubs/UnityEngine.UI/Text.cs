// Stand-in for Unity UI's Text: the string it would show and its colour (nothing is drawn).
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		string currentText = string.Empty;
		Color currentColor = new Color(50f / 255f, 50f / 255f, 50f / 255f, 1f);

		public string text
		{
			get { return currentText; }
			set { currentText = value; }
		}

		public Color color
		{
			get { return currentColor; }
			set { currentColor = value; }
		}
	}
}
