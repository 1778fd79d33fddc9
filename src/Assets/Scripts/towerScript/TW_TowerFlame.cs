/*
 * Tracks one enemy through trigger contacts like the other towers, but does not shoot by itself.
 * When the cooldown ends it hands the target to the TW_Fire component above it and calls Fire. The
 * range comes straight from the parent TW_Effect, and the collider is left at its authored size.
 */
using UnityEngine;

public class TW_TowerFlame : MonoBehaviour {



    public GameObject enemy;
    public float timeOut;
    public float defaultTimeOut = 2;

    float rangeFire;

    public Vector2 pos;

    public int typeTower;
    public int idSound;
    // Use this for initialization
    void Start() {
        // There is no fallback range here, so a TW_Effect must exist on this object or one of its
        // parents.
        rangeFire = GetComponentInParent<TW_Effect>().fixRange;
    }

    // Update is called once per frame
    void Update() {

        if (timeOut > 0) {
            timeOut -= Time.deltaTime;
        } else if (enemy != null) {

            // The enemy field on TW_Fire is set before Fire is called, so Fire sees the current
            // target.
            GetComponentInParent<TW_Fire>().enemy = enemy;
            GetComponentInParent<TW_Fire>().Fire();

            if (enemy != null) {
                enemy.GetComponentInParent<Monster>().towerDamage = typeTower;
            }

            timeOut = defaultTimeOut;
        }

        if (enemy != null) {
            if (enemy.GetComponentInParent<Monster>().currentHealth <= 0 || (enemy.transform.parent.GetComponent<Collider2D>() != null && enemy.transform.parent.GetComponent<Collider2D>().enabled == false)) {
                enemy.GetComponentInParent<Monster>().towerDamage = typeTower;
                enemy = null;
            } else {
                if (enemy.transform.parent.FindChild("cell").gameObject != null) {

                    Vector3 wayPointNow = enemy.transform.parent.FindChild("cell").transform.position;
                    Vector3 wayTower = gameObject.transform.position;
                    Vector3 wayPointG = wayPointNow - wayTower;

                    // Uses half of rangeFire per axis; with fixRange 3 the target is dropped once
                    // its cell is more than 1.5 units off on x or y.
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

    public void RemoveEnemy() {
        enemy = null;
    }
}
