/*
 * Flies a projectile in an arc toward an enemy and keeps it turned along its path. setEnemy starts
 * a 1.2 s flight and solves the horizontal speed needed to reach the enemy's predicted x, leading
 * a moving enemy by its M_Move velocity. Update applies gravity and stops moving the bullet once
 * the time runs out. When the bullet starts to fall, gravity is recomputed so the descent ends at
 * the enemy's predicted height.
 */
using UnityEngine;

public class BLT_BulletFrozen : MonoBehaviour {
	public GameObject bullet;
	public GameObject bulletHit;
	public Vector2 velocity;
	float timeShow;
	public GameObject enemy;
	Vector2 enemyvec = new Vector2(0, 0);
	bool isFire = true;
	bool isFallDown;
	float grav = 7;
	void Start () 
	{
	
	}
	void Update () 
	{
		if(isFire && timeShow > 0)
		{
			timeShow -= Time.deltaTime;
			
			velocity.y -= grav * Time.deltaTime;
			
			// Atan only covers ±90 degrees, so the sign of velocity.x below picks which way the
			// sprite faces.
			float tan = velocity.y / velocity.x;
			float degree = Mathf.Atan (tan) * Mathf.Rad2Deg;
			
			if(isFallDown == false && velocity.y < 0)
			{
				isFallDown = true;
				// Solves drop = ½·g·t² for the time left. For example, a 3-unit drop to the
				// enemy's predicted height with 0.6 s left gives g = 6/0.36 ≈ 16.7.
				grav = 2*(Mathf.Abs(bullet.transform.position.y - enemy.transform.position.y - enemyvec.y * timeShow))/(timeShow * timeShow);
			}

			if(velocity.x > 0)
			{
				bullet.transform.eulerAngles = new Vector3(0, 0, degree - 90);
			}
			else
			{
				bullet.transform.eulerAngles = new Vector3(0, 0, degree + 90);
			}
			bullet.transform.position += new Vector3(velocity.x, velocity.y, 0) * Time.deltaTime;
		}
	}
	void show()
	{
		// The hit effect is placed midway between bullet and enemy, 0.1 below the enemy's z.
		Vector3 temp = (enemy.transform.position + bullet.transform.position) * 0.5f;
		temp.z = enemy.transform.position.z - 0.1f;
		bulletHit.transform.position = temp;
		bulletHit.transform.eulerAngles = Vector3.zero;
		bulletHit.SetActive(true);
		bullet.GetComponent<SpriteRenderer>().enabled = false;
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject == enemy.transform.parent.gameObject)
		{
			Debug.Log("Hit");
		}
	}
	public void setEnemy(GameObject enemy)
	{
		timeShow = 1.2f;
		this.enemy = enemy;
		if(enemy.GetComponentInParent<Monster>().isMove == true)
		{
			enemyvec = enemy.GetComponentInParent<M_Move>().velocity;
		}
		else
		{
			enemyvec = new Vector2 (0,0);
		}
		// Aims at where a moving enemy will be after the same 1.2 s.
		velocity.x = (enemy.transform.position.x + (enemyvec.x * 1.2f) - bullet.transform.position.x)/ timeShow;
	}
}
