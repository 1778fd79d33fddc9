// Stand-in for Unity's TextMesh: the text shown in the world and its colour (nothing is drawn).
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}
}
