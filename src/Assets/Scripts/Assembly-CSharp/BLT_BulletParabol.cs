/*
 * Glides the bullet toward the enemy's current position, keeping its own z. It uses a lerp whose
 * fraction grows with time. The enemy must be set before Start, which measures the first distance.
 */
using UnityEngine;

public class BLT_BulletParabol : MonoBehaviour
{
    public GameObject enemy;

    public float speed;

    private Vector3 vectorDistance;

    private float startTime;

    private float distance;

    public BLT_BulletParabol()
    {
    }

    private void Start()
    {
        this.startTime = Time.time;
        this.vectorDistance = this.enemy.transform.position - base.gameObject.transform.position;
        this.distance = this.vectorDistance.magnitude;
    }

    private void Update()
    {
        if (this.enemy != null)
        {
            float timeMove = Time.time - this.startTime;
            // Elapsed seconds divided by the first distance, so a bullet that started 3 units away
            // lands exactly after 3 s. The lerp runs from the current position, so each frame
            // closes a growing share of the gap.
            float fraction = timeMove / this.distance;
            Vector3 targetPos = this.enemy.transform.position;
            targetPos.z = base.gameObject.transform.position.z;
            base.gameObject.transform.position = Vector3.Lerp(base.gameObject.transform.position, targetPos, fraction);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
    }
}
