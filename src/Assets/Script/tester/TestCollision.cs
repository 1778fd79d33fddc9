using UnityEngine;

public class TestCollision : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Logs every 2D trigger entry, whatever the other collider is.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log("Collision");
    }
}
