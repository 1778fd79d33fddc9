/*
 * Tracks one enemy, stored as the parent object of the first collider that enters the trigger, and
 * clears it when a collider of that parent exits; timeOut only counts down here.
 */
using UnityEngine;

public class TW_RangeScript : MonoBehaviour {

    public GameObject enemy;
    public GameObject bulletPrefab;
    public float timeOut;
    public Vector2 pos;
    // Use this for initialization
    void Start() {



    }

    // Update is called once per frame
    void Update() {

        if (timeOut > 0) {
            timeOut -= Time.deltaTime;
        }

    }


    void OnTriggerEnter2D(Collider2D other) {
        if (enemy == null) {
            // No tag is checked, so any entering collider's parent becomes the target.
            enemy = other.gameObject.transform.parent.gameObject;
        }


    }


    void OnTriggerExit2D(Collider2D other) {
        if (other.gameObject.transform.parent != null && enemy == other.gameObject.transform.parent.gameObject) {
            enemy = null;
        }
    }
}
