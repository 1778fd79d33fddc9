// Stand-in for Unity UI's Text: the string it would show (nothing is drawn).
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
	}
}
