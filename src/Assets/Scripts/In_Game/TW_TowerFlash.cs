/*
 * Fires pooled bullets at one locked enemy on a fixed cooldown. Start widens the trigger box by
 * the fire range, and the trigger callbacks pick up a target. Update counts down timeOut and fires
 * when it reaches zero while a target is set. It then drops the target once its monster dies, its
 * collider is disabled, or it leaves the range square.
 */
using UnityEngine;
using System.Collections.Generic;

public class TW_TowerFlash : MonoBehaviour {

	public GameObject bulletPrefab;
	public float defaultTimeOut = 2f;
	public float timeOut;
	public Transform bulletPos;
	private float rangeFire;
	public Vector2 pos;
	public GameObject enemy;
	public int typeTower;
	public int idSound;
	public List<GameObject> bullets;

	// Use this for initialization
	void Start () {

		BoxCollider2D box = this.gameObject.GetComponent<BoxCollider2D> ();


		// Range comes from a TW_Effect on this object or a parent, and defaults to 2 without one.
		TW_Effect effect = this.gameObject.GetComponentInParent<TW_Effect> ();
		if (effect != null) {
			rangeFire = effect.fixRange;
		} else {
			rangeFire = 2f;
		}

		Vector2 size = box.size;
		// Widens the trigger box by rangeFire on each axis; a 1x1 box with range 2 becomes 3x3.
		box.size = size + new Vector2(rangeFire, rangeFire);
	}
	
	// Update is called once per frame
	void Update () {
		// With no target the timer stays at or below zero, so the tower fires on the first frame a
		// target is held.
		if (timeOut > 0) {
			timeOut -= Time.deltaTime;
		} else {
			if(enemy != null) {
				MNG_WorldController1 manager = FindObjectOfType(typeof(MNG_WorldController1)) as MNG_WorldController1;

				GameObject bullet = null;

				// Reuses the first inactive pooled bullet and instantiates a new one only when
				// none is free.
				for(int i = 0; i < bullets.Count; i++) {
					if(!bullets[i].activeInHierarchy) {
						bullet = bullets[i];
						break;
					}
				}

				if(bullet == null) {

					bullet = Instantiate(bulletPrefab, bulletPos.position, Quaternion.identity) as GameObject;
					bullet.transform.parent = this.gameObject.transform;
					bullets.Add(bullet);

				}
				bullet.SetActive(true);

				bullet.transform.localScale = bullet.transform.localScale;
				bullet.transform.GetChild(0).SendMessage("setEnemy", enemy);

				if(enemy != null) {
					enemy.transform.parent.GetComponent<Monster>().towerDamage = typeTower;
				}

				timeOut = defaultTimeOut;
			}
		} 

		if (enemy != null) {
			if (enemy.transform.parent.GetComponent<Monster>().currentHealth <= 0 ||
			    (enemy.transform.parent.GetComponent<Collider2D> () != null && !enemy.transform.parent.GetComponent<Collider2D> ().enabled)) {
				enemy.transform.parent.GetComponent<Monster> ().towerDamage = typeTower;
				enemy = null;

			} else if (enemy.transform.parent.FindChild ("cell").gameObject != null) {
				Vector3 pos = enemy.transform.parent.FindChild ("cell").transform.position - this.gameObject.transform.position;

				// The range is a square of side rangeFire around the tower; with rangeFire 2, a
				// cell 1.2 units off on x drops the target.
				if (Mathf.Abs(pos.x) > rangeFire/2 || Mathf.Abs(pos.y) > rangeFire/2) {
					enemy = null;
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Enemy") {
			if(enemy == null) {
				
				// Only one target is held, and it is the "target" child of the collider's parent,
				// not the collider itself.
				enemy = other.transform.parent.transform.FindChild ("target").gameObject;


			}
		}
	}

	void OnTriggerStay2D(Collider2D other) {
		if (other.tag == "Enemy") {
			if(enemy == null) {

				enemy = other.transform.parent.transform.FindChild ("target").gameObject;
				
			}
		}
	}

	void OnTriggerExit2D(Collider2D other) {
		if (enemy != null) {
			if (other.tag == "Enemy") {

				// Clears only when the leaving enemy is the current target, so other enemies
				// leaving do not drop it.
				if(enemy == other.transform.parent.transform.FindChild ("target").gameObject) {
					enemy = null;

				}

			}

		}
	}

	public void RemoveEnemy () {
		enemy = null;

	}
}
