/*
 * Spawns flame bullets at bulletPos aimed at the current enemy, reusing the first inactive pooled
 * bullet or instantiating one when none is free. Fire re-enables the animator and plays it.
 */
using UnityEngine;
using System.Collections.Generic;

public class TW_Fire : MonoBehaviour {


    Animator animator;
    public GameObject bullet;
    public Transform bulletPos;
    public GameObject enemy;

    public List<GameObject> bullets;
    // Use this for initialization
    void Start() {
        animator = GetComponent<Animator>();
        // The animator is stopped at start, so the tower stays idle until Fire is called.
        animator.StopPlayback();
    }

    // Update is called once per frame
    void Update() {

    }

    public void SpawnBullet() {

        GameObject newbullet = null;

        for (int i = 0; i < bullets.Count; i++) {
            if (bullets[i].activeInHierarchy == false) {
                newbullet = bullets[i];
                break;
            }
        }

        if (newbullet == null) {
            newbullet = Instantiate(bullet) as GameObject;
            newbullet.transform.parent = gameObject.transform;
            bullets.Add(newbullet);
        }

        newbullet.SetActive(true);

        // The bullet takes whatever enemy is set, which may be null after RemoveEnemy.
        newbullet.GetComponent<BLT_BulletFlame>().enemy = enemy;
        newbullet.transform.position = bulletPos.position;

    }

    public void Fire() {
        animator.enabled = true;
        animator.Play(0);
    }

    public void RemoveEnemy() {
        enemy = null;
    }
}
