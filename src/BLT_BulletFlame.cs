/*
 * Once an enemy is set and `timeOut` (0.3 s, reset by `OnEnable`) has elapsed, places `bulletHit`
 * a single time at the enemy's parent position. It sets the z from this object's parent, reparents
 * the hit effect and plays it. `SpawnBullet` deactivates this object and clears the enemy.
 */
using UnityEngine;

public class BLT_BulletFlame : MonoBehaviour {
	public GameObject bulletBang;
	public GameObject bulletHit;
	public GameObject enemy;
	bool isSpawn;
	public float timeOut = 0.3f;
	// Use this for initialization
	void Start () {
	
	}
	void OnEnable()
	{
		timeOut = 0.3f;
		isSpawn = false;
		GetComponent<Animator>().Play(0);
	}
	// Update is called once per frame
	void Update () {
		if(enemy != null)
		{
			if(timeOut > 0)
			{
				timeOut -= Time.deltaTime;
			}
			else if ( !isSpawn)
			{
				// `isSpawn` keeps the hit from replaying until the next enable.
				isSpawn = true;
				Vector3 v = enemy.transform.parent.position;
				v.z = transform.parent.position.z + 0.1f;
				bulletHit.transform.parent = gameObject.transform.parent;
				bulletHit.transform.position = v;
				bulletHit.SetActive(true);
				bulletHit.GetComponent<Animator>().Play(0);
			}
		}

	}

	public void SpawnBullet()
	{
		gameObject.SetActive(false);
		enemy = null;
	}
}
