// Stand-in for Unity's UnityEngine.EventSystems namespace. The game's scripts only import it (`using`); the
// host delivers the player's taps itself (Button.onClick, OnMouse* messages), so the EventSystem component that
// a Unity UI scene carries does nothing here.
namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
	}
}
