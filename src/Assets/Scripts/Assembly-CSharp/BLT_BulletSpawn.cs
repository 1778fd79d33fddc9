/*
 * Splits a bullet in two. Spawn works once per activation: it turns on two preassigned bullets
 * half a unit above and below this one, gives them its rotation, parent, enemy and target, and
 * tints this bullet red. Disabling the object resets it.
 */
using UnityEngine;

public class BLT_BulletSpawn : MonoBehaviour
{
    public bool isSpawn;

    public GameObject[] bullets = new GameObject[2];

    public BLT_BulletSpawn()
    {
    }

    private void Start()
    {
        // Start runs only once, so the damage is cut to 30% just once, for example from 10 to 3.
        base.GetComponent<BLT_BulletHit>().damage *= 0.3f;
    }

    private void Update()
    {
    }

    public void Spawn()
    {
        if (!this.isSpawn)
        {
            this.isSpawn = true;
            for (int i = 0; i < this.bullets.Length; i++)
            {
                this.bullets[i].transform.localEulerAngles = base.gameObject.transform.localEulerAngles;
                this.bullets[i].transform.parent = base.gameObject.transform.parent;
                this.bullets[i].GetComponent<BLT_BulletHit>().enemy = base.GetComponent<BLT_BulletHit>().enemy;
                this.bullets[i].GetComponent<BLT_BulletHit>().target = base.GetComponent<BLT_BulletHit>().target;
                this.bullets[i].SetActive(true);
            }
            // The array needs at least two entries, and only indices 0 and 1 get an offset.
            this.bullets[0].transform.position = base.gameObject.transform.position + Vector3.up * 0.5f;
            this.bullets[1].transform.position = base.gameObject.transform.position - Vector3.up * 0.5f;
            base.gameObject.GetComponent<SpriteRenderer>().color = Color.red;
        }
    }

    public void OnDisable()
    {
        // Clearing the flag lets the bullet split again when it is reused.
        this.isSpawn = false;
        base.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
    }
}
