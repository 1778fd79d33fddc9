// Stand-in for Unity's TextMesh: the text shown in the world (nothing is drawn).
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text = string.Empty;
	}
}
