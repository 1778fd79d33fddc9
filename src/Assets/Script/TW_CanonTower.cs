/*
 * A cannon tower that fires one pooled bullet at a time at a single target held in enemy. Trigger
 * events take the first Enemy-tagged collider's own object as the target. Update counts timeOut
 * down, calls Play(0) on the parent Animator and launches an inactive or new bullet, handing the
 * target to its BLT_BulletCanon. It then drops the target when it is dead, its parent's collider
 * is disabled, or its cell leaves range.
 */
using UnityEngine;
using System.Collections.Generic;

public class TW_CanonTower : MonoBehaviour
{
    public GameObject bulletPrefab;
    public Transform bulletPos;
    public GameObject enemy;

    public float timeOut;

    private float rangeFire;
    public Vector2 pos;

    public int typeTower;
    public int idSound;
    public List<GameObject> bullets;

    public float defaultTimeOut = 2f;
    void Start()
    {
        BoxCollider2D box = gameObject.GetComponent<BoxCollider2D>();

        if (gameObject.GetComponentInParent<TW_Effect>() != null)
            rangeFire = gameObject.GetComponentInParent<TW_Effect>().fixRange;
        else
            rangeFire = 2f;

        Vector2 size = box.size;

        // Adding the range to both axes grows each side of the trigger by half of it, which
        // matches the rangeFire / 2 check in Update.
        box.size = size + new Vector2(rangeFire, rangeFire);
    }

    // Update is called once per frame
    void Update()
    {
        if (timeOut > 0)
        {
            timeOut -= Time.deltaTime;
        }
        else
        {
            if (enemy != null)
            {
                this.gameObject.transform.parent.GetComponent<Animator>().Play(0);
                GameObject bulletClone = null;

                // Pooled bullets are reused while inactive and never removed from the list here,
                // so the pool grows to as many bullets as are in flight at once.
                for (int i = 0; i < bullets.Count; i++)
                {
                    if (!bullets[i].activeInHierarchy)
                    {
                        bulletClone = bullets[i];
                        break;
                    }
                }
                if (bulletClone == null)
                {
                    bulletClone = Instantiate(bulletPrefab, bulletPos.position, Quaternion.identity) as GameObject;
                    bulletClone.transform.parent = gameObject.transform;
                    bullets.Add(bulletClone);
                }

                bulletClone.SetActive(true);
                // The target is handed straight to the bullet's BLT_BulletCanon, so the bullet
                // prefab needs that component on itself or a child.
                bulletClone.GetComponentInChildren<BLT_BulletCanon>().enemy = enemy;
                if (enemy != null)
                {
                    enemy.GetComponentInParent<Monster>().towerDamage = typeTower;
                }
                timeOut = defaultTimeOut;
            }

        }
        if (enemy != null)
        {
            // This runs every frame, not only when firing, so a killed or disabled monster frees
            // the tower at once; the tower type is written to the monster before it is released.
            if (enemy.GetComponentInParent<Monster>().currentHealth <= 0 ||
                (enemy.transform.parent.GetComponent<Collider2D>() != null
                && enemy.transform.parent.GetComponent<Collider2D>().enabled == false))
            {
                enemy.GetComponentInParent<Monster>().towerDamage = typeTower;
                enemy = null;
            }
            else
                if (enemy.transform.parent.FindChild("cell").gameObject != null)
                {
                    Vector3 calCulate = (enemy.transform.parent.FindChild("cell").transform.position - gameObject.transform.position);
                    if (Mathf.Abs(calCulate.x) > rangeFire / 2 || Mathf.Abs(calCulate.y) > rangeFire / 2)
                    {
                        enemy = null;
                    }
                }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
            if (enemy == null)
                enemy = other.transform.gameObject;
        }
    }


    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
            if (enemy == null)
                enemy = other.transform.gameObject;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (enemy != null)
        {
            if (other.tag == "Enemy" && enemy == other.transform.gameObject)
            {
                enemy = null;
            }
        }
    }
    public void RemoveEnemy()
    {
        enemy = null;
    }
}
