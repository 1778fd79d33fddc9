/*
 * A single-target tower that fires pooled bullets at one enemy at a time. Trigger events lock onto
 * the target child of the first Enemy-tagged collider's parent, and release it when that enemy
 * leaves. Update fires on a countdown, reusing an inactive bullet or instantiating one. Every
 * frame it drops the target once the target is dead, its parent's collider is disabled, or its
 * cell is out of range.
 */
using UnityEngine;
using System.Collections.Generic;

public class TW_AttackHit : MonoBehaviour
{
    public GameObject bulletPrefab;
    public string bulletName;
    public Transform bulletPos;
    public GameObject enemy;

    public float timeOut;

    private float rangeFire;
    public Vector2 pos;

    public int typeTower;
    public int idSound;

    GameObject bulletStack;
    public GameObject[] bullets;

    public float defaultTimeOut = 2f;

    public List<GameObject> bulletList;
    void Start()
    {
        BoxCollider2D box = gameObject.GetComponent<BoxCollider2D>();

        if (gameObject.GetComponentInParent<TW_Effect>() != null)
            rangeFire = gameObject.GetComponentInParent<TW_Effect>().fixRange;
        else
            rangeFire = 1.8f;

        Vector2 size = box.size;

        box.size = size + new Vector2(rangeFire, rangeFire);
        bulletStack = GameObject.Find("BulletStack");
    }

    public void removeBullet(GameObject g)
    {
        bulletList.Remove(g);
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
                if (enemy.transform.parent.transform.gameObject.activeSelf == true)
                {
                    GameObject bulletClone = null;
                    // Destroyed bullets are pruned first, because reading activeInHierarchy on
                    // them would throw.
                    bulletList.RemoveAll(b => b == null);
                    for (int i = 0; i < bulletList.Count; i++)
                    {
                        if (!bulletList[i].activeInHierarchy)
                        {
                            bulletClone = bulletList[i];
                            break;
                        }
                    }
                    // After a pick, the first and last pooled bullets trade places, so the next
                    // search starts from a different bullet; [A, B, C] becomes [C, B, A].
                    if (bulletList.Count > 0)
                        Shuffe();
                    if (bulletClone == null)
                    {
                        bulletClone = Instantiate(bulletPrefab, bulletPos.position, Quaternion.identity) as GameObject;
                        bulletClone.transform.parent = gameObject.transform;
                        bulletList.Add(bulletClone);
                    }
                    // A reused bullet is moved back to the muzzle before it is activated and given
                    // the target.
                    bulletClone.transform.position = bulletPos.transform.position;
                    bulletClone.SetActive(true);
                    bulletClone.SendMessage("setEnemy", enemy, SendMessageOptions.DontRequireReceiver);
                    if (enemy != null)
                    {
                        enemy.GetComponentInParent<Monster>().towerDamage = typeTower;
                    }
                    // The timer resets only after a shot; while no target is held it stays
                    // expired, so a new target is fired on at once.
                    timeOut = defaultTimeOut;
                }
        }
        if (enemy != null)
        {
            if (enemy.transform.parent != null)
                if (enemy.transform.parent.gameObject.activeSelf == true)
                {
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
                            // Range is a square of half-width rangeFire / 2 around the tower: with
                            // range 1.8, a cell offset of (1.0, 0.3) exceeds 0.9 on x and drops
                            // the target.
                            if (Mathf.Abs(calCulate.x) > rangeFire / 2 || Mathf.Abs(calCulate.y) > rangeFire / 2)
                            {
                                enemy = null;
                            }
                        }
                }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log(other.name);
        if (other.tag == "Enemy")
        {
            if (enemy == null)
                enemy = other.transform.parent.transform.FindChild("target").gameObject;
        }
    }


    /// <summary>
    /// Stay picks up a new target on the next physics step after one is dropped, for enemies
    /// already inside the trigger.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
            if (enemy == null)
                enemy = other.transform.parent.transform.FindChild("target").gameObject;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (enemy != null)
        {
            // Only the enemy currently targeted releases the lock; other enemies leaving have no
            // effect.
            if (other.tag == "Enemy" && enemy == other.transform.parent.transform.
                FindChild("target").gameObject)
            {
                enemy = null;
            }
        }
    }

    public void RemoveEnemy()
    {
        enemy = null;
    }

    public void Shuffe()
    {
        // Needs at least one bullet; Update only calls it when the list is non-empty.
        GameObject tmp = bulletList[0];
        bulletList[0] = bulletList[bulletList.Count - 1];
        bulletList[bulletList.Count - 1] = tmp;
    }
}
