/*
 * An area tower that hits every enemy inside its trigger at once, on a timer. Trigger events keep
 * the parents of colliders tagged Enemy in a list. When timeOut runs out with anyone in range,
 * Update plays a sound, shows a bullet clone and sends damage to all of them. Speed, damage,
 * bullet name and range come from a TW_Effect on a parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class TW_AttackAround : MonoBehaviour
{
    public List<GameObject> enemies;

    public GameObject bulletPrefab;

    public float timeOut;

    private bool isDamage = false;

    public float damage;
    public Vector2 pos;
    private float rangeFire;

    public int typeTower;
    public int idSound;
    public float defaultTimeOut = 2f;

    public int nameBullet;
    void Start()
    {
        // The first shot waits fixSpeed seconds; every later one waits defaultTimeOut.
        timeOut = gameObject.GetComponentInParent<TW_Effect>().fixSpeed;
        damage = gameObject.GetComponentInParent<TW_Effect>().fixDamage;
        nameBullet = gameObject.GetComponentInParent<TW_Effect>().nameBullet;

        BoxCollider2D box = gameObject.GetComponent<BoxCollider2D>();

        rangeFire = gameObject.GetComponentInParent<TW_Effect>().fixRange;
        Vector2 size = box.size;

        // The range is added to the collider's full width and height, so each side grows by half
        // of it: a 1 by 1 box with range 2 becomes 3 by 3.
        box.size = size + new Vector2(rangeFire, rangeFire);
    }

    // Update is called once per frame
    void Update()
    {
        // With no enemies the timer stays at or below zero, so the tower fires on the first frame
        // one enters.
        if (timeOut > 0)
        {
            timeOut -= Time.deltaTime;
        }
        else
        {
            if (enemies.Count > 0)
            {
                GameObject.Find("Sound").GetComponent<SoundGame>().playSound(idSound);
                GameObject bulletClone = Instantiate(bulletPrefab) as GameObject;

                bulletClone.transform.parent = bulletPrefab.transform.parent;
                bulletClone.transform.position = bulletPrefab.transform.position;
                bulletClone.transform.localScale = bulletPrefab.transform.localScale;

                bulletClone.SetActive(true);
                if (!isDamage)
                {
                    for (int i = 0; i < enemies.Count; i++)
                    {
                        if (enemies[i] != null)
                        {
                            // Damage goes out as one combined string of bullet name and damage,
                            // through SendMessage, so a target without ApplyDam raises no error.
                            string tmp = ConvertString.graftedString(new string[] { nameBullet + "", damage + "" });
                            enemies[i].SendMessage("ApplyDam", tmp, SendMessageOptions.DontRequireReceiver);
                            enemies[i].GetComponent<Monster>().towerDamage = typeTower;
                            if (enemies[i].GetComponent<Monster>().currentHealth <= 0)
                            {
                                enemies[i] = null;
                            }
                        }
                    }
                    // Killed enemies are nulled during the pass and removed here from the end, so
                    // removals don't shift indices still to be visited.
                    for (int i = enemies.Count - 1; i >= 0; i--)
                    {
                        if (enemies[i] == null)
                        {
                            enemies.RemoveAt(i);
                        }
                    }
                }
                timeOut = defaultTimeOut;
            }

        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy" && !enemies.Contains(other.gameObject.transform.parent.gameObject))
            enemies.Add(other.gameObject.transform.parent.gameObject);
    }


    void OnTriggerExit2D(Collider2D other)
    {
        enemies.Remove(other.gameObject.transform.parent.gameObject);
    }
}
