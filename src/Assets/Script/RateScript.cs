using UnityEngine;

public class RateScript : MonoBehaviour
{
    public string package;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnMouseUpAsButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + package);
    }
}
