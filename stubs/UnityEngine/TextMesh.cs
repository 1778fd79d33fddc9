// Stand-in for Unity's TextMesh: the text shown in the world and its colour (nothing is drawn).
namespace UnityEngine
{
	public class TextMesh : Component
	{
		string currentText = string.Empty;
		Color currentColor = Color.white;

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
