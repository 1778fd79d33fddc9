// Stand-in for the AutoFade script (fade the screen to a colour, load a level, fade back in): nothing is drawn,
// so it loads the level straight away.
using UnityEngine;

public class AutoFade : MonoBehaviour
{
	public static void LoadLevel(string levelName, float fadeOutTime, float fadeInTime, Color color)
	{
		Application.LoadLevel(levelName);
	}
}
