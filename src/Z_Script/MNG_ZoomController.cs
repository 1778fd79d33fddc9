using UnityEngine;

// The map is shown at one zoom: the zoom the scripts read is MNG_WorldController1.currentZoom, which stays 1,
// so there is nothing for this controller to change.
public class MNG_ZoomController : MonoBehaviour
{
}
