using UnityEngine;

public class ITM_StoneEffect : MonoBehaviour
{
    public Vector2 pos;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
