using UnityEngine;

// The map is shown at one zoom: the zoom the scripts read is MNG_WorldController1.currentZoom, kept at 1 here.
public class MNG_ZoomController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        MNG_WorldController1 world = FindObjectOfType(typeof(MNG_WorldController1)) as MNG_WorldController1;
        world.currentZoom = 1f;
    }
}
