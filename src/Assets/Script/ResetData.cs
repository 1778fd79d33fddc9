using UnityEngine;

public class ResetData : MonoBehaviour
{
    public ResetData()
    {
    }
    void Start()
    {
        // Wipes every saved preference each time this object starts.
        PlayerPrefs.DeleteAll();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
