using UnityEngine;

// The map is shown at one zoom: the zoom the scripts read, MNG_WorldController1.currentZoom, stays 1.
public class MNG_ZoomController : MonoBehaviour
{
}
