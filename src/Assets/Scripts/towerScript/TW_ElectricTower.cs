/*
 * Locks onto one enemy inside its trigger and, every defaultTimeOut seconds, places a pooled
 * electric bullet on that enemy. The bullet's axis direction comes from the enemy's movement.
 * Trigger callbacks pick the first enemy seen while no target is set. Update drops the target when
 * it dies, when its parent collider is disabled, or when its cell leaves the square range. Bullets
 * are reused from the list, and a new one is instantiated only when every pooled bullet is active.
 */
using UnityEngine;
using System.Collections.Generic;

public class TW_ElectricTower : MonoBehaviour {
    public GameObject bulletPrefab;
    public Transform bulletPos;
    public GameObject enemy;
    public float timeOut;
    public float defaultTimeOut = 2;

    float rangeFire;

    public Vector2 pos;

    public int typeTower;
    public int idSound;

    public List<GameObject> bullets;
    // Use this for initialization
    void Start() {

        BoxCollider2D collider = gameObject.GetComponent<BoxCollider2D>();

        TW_Effect effect = gameObject.GetComponentInParent<TW_Effect>();
        if (effect != null) {
            // The range comes from the parent TW_Effect's fixRange, and falls back to 2 when there
            // is no TW_Effect.
            rangeFire = effect.fixRange;
        } else {
            rangeFire = 2f;
        }

        Vector2 bSize = collider.size;
        collider.size = bSize + new Vector2(rangeFire, rangeFire);
    }

    // Update is called once per frame
    void Update() {

        // timeOut counts down, and a shot happens only once it reaches zero while a target is set.
        if (timeOut > 0) {
            timeOut -= Time.deltaTime;
        } else if (enemy != null) {


            GameObject newbullet = null;

            // Reuse the first inactive bullet in the pool.
            for (int i = 0; i < bullets.Count; i++) {
                if (bullets[i].activeInHierarchy == false) {
                    newbullet = bullets[i];
                    break;
                }
            }

            if (newbullet == null) {
                // The pool grows by one only when every existing bullet is active.
                newbullet = Instantiate(bulletPrefab, bulletPos.position, Quaternion.identity) as GameObject;
                newbullet.transform.parent = gameObject.transform;
                bullets.Add(newbullet);
            }

            newbullet.SetActive(true);

            Vector3 newPosBullet = enemy.transform.position;
            // Lowering z by 0.01 places the bullet just in front of the enemy.
            newPosBullet.z = enemy.transform.position.z - 0.01f;
            newbullet.transform.position = newPosBullet;


            Vector2 tempDirectionTarget = enemy.transform.parent.GetComponent<M_Move>().velocity;

            // Horizontal motion wins: any nonzero x gives right or left. Otherwise y > 0 gives up,
            // and anything else, standing still included, gives down. For example, velocity (0.5,
            // 2) gives (1, 0).
            if (tempDirectionTarget.x != 0) {
                if (tempDirectionTarget.x > 0) {
                    newbullet.GetComponent<BLT_BulletElectric>().direction = new Vector2(1f, 0f);
                } else {
                    newbullet.GetComponent<BLT_BulletElectric>().direction = new Vector2(-1f, 0f);
                }
            } else {
                if (tempDirectionTarget.y > 0) {
                    newbullet.GetComponent<BLT_BulletElectric>().direction = new Vector2(0f, 1f);

                } else {
                    newbullet.GetComponent<BLT_BulletElectric>().direction = new Vector2(0f, -1f);
                }
            }


            if (enemy != null) {
                enemy.GetComponentInParent<Monster>().towerDamage = typeTower;
            }


            // The timer resets only after a shot, so the tower fires every defaultTimeOut seconds
            // while it keeps a target.
            timeOut = defaultTimeOut;


        }

        if (enemy != null) {
            // The target is released when its health is at or below zero, or when its parent's
            // collider exists but is disabled; the monster is tagged with this tower type first.
            if (enemy.GetComponentInParent<Monster>().currentHealth <= 0 || (enemy.transform.parent.GetComponent<Collider2D>() != null && enemy.transform.parent.GetComponent<Collider2D>().enabled == false)) {
                enemy.GetComponentInParent<Monster>().towerDamage = typeTower;
                enemy = null;
            } else {
                if (enemy.transform.parent.FindChild("cell").gameObject != null) {

                    Vector3 wayPointNow = enemy.transform.parent.FindChild("cell").transform.position;
                    Vector3 wayTower = gameObject.transform.position;
                    Vector3 wayPointG = wayPointNow - wayTower;

                    // The range check is a square of half rangeFire per axis; for example, with
                    // rangeFire 2 the target is dropped once its cell is more than 1 unit away on
                    // x or y.
                    if (Mathf.Abs(wayPointG.x) > rangeFire / 2 || Mathf.Abs(wayPointG.y) > rangeFire / 2) {
                        enemy = null;
                    }
                }
            }
        }


    }
    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Enemy" && enemy == null) {
            enemy = other.transform.gameObject;
        }




    }
    /// <summary>
    /// Stay events let the tower pick up an enemy that is already inside after the previous target
    /// was dropped.
    /// </summary>
    void OnTriggerStay2D(Collider2D other) {
        if (other.tag == "Enemy" && enemy == null) {
            enemy = other.transform.gameObject;
        }

    }

    void OnTriggerExit2D(Collider2D other) {
        if (enemy != null && other.tag == "Enemy") {
            if (enemy == other.transform.gameObject) {
                enemy = null;
            }
        }

    }

    /// <summary>
    /// Clears the target; TW_Effect.Remove sends a message by this name.
    /// </summary>
    public void RemoveEnemy() {
        enemy = null;
    }
}
