/*
 * Lobs an ice projectile at an enemy, then spawns an effect and shuts down its holder. setEnemy
 * resets the bullet to the holder's origin with upward speed maxVelocity and a 0.8 s flight. While
 * time remains, Update recomputes the horizontal speed from the remaining distance plus the
 * enemy's speed and applies gravity. At the apex it also moves the bullet in front of the enemy in
 * z and retunes gravity to land on it. When time is up it places the effect, deactivates its
 * parent and calls Shuffe on a TW_IceTower above.
 */
using UnityEngine;

public class BLT_BulletIce : MonoBehaviour {
	public Vector2 velocity;
	public bool isSpawn;
	public float maxVelocity;
	float timeShow;
	public GameObject enemy;
	public GameObject effect;
	bool isFallDown;
	float gravity = 15;
	bool isFire = false;
	Vector2 enemyvelocity = new Vector2(0, 0);
	void Start () 
	{
	}
	
	void Update () 
	{
		if(isFire == false && enemy != null)
		{
			if(timeShow > 0)
			{
				if(enemy.activeInHierarchy == true)
				{
					// Refreshed every frame while the enemy is active; an inactive enemy keeps its
					// last known velocity.
					enemyvelocity = enemy.GetComponentInParent<M_Move>().velocity;
				}
				// For example, a still enemy 2 units away with 0.5 s left gives 4 units per
				// second.
				velocity.x = (enemy.transform.position.x - gameObject.transform.position.x)/ timeShow  + enemyvelocity.x;
				
				timeShow -= Time.deltaTime;
				
				velocity.y -= gravity * Time.deltaTime;
				
				if(velocity.y < 0 && isSpawn == false)
				{
					isSpawn = true;
					gameObject.transform.position += new Vector3(0, 0, -0.11f);
					Vector3  temp = gameObject.transform.position;
					// During the descent, the bullet sits 0.1 below the enemy's z.
					temp.z = enemy.transform.position.z - 0.1f;
					gameObject.transform.position = temp;
					if(enemy.activeInHierarchy == true)
					{
						if(enemy.GetComponentInParent<Monster>().isMove == true)
						{
							enemyvelocity = enemy.GetComponentInParent<M_Move>().velocity;
						}
						else
						{
							enemyvelocity = new Vector2 (0,0);
						}
					}
					// Same solve as gravity = 2·drop/t²; for example, a 2-unit drop with 0.4 s
					// left gives 25.
					gravity = 2*(Mathf.Abs(gameObject.transform.position.y - enemy.transform.position.y - enemyvelocity.y * timeShow))/(timeShow * timeShow);
				}
				float tan = velocity.y / velocity.x;
				float degree = Mathf.Atan (tan) * Mathf.Rad2Deg;
				
				if(velocity.x > 0)
				{
					gameObject.transform.eulerAngles = new Vector3(0, 0, degree - 90);
				}
				else if(velocity.x < 0)
				{
					gameObject.transform.eulerAngles = new Vector3(0, 0, degree + 90);
				}
				else
				{
					gameObject.transform.eulerAngles = new Vector3(0, 0, 180);
				}
				gameObject.transform.position += new Vector3(velocity.x, velocity.y, 0) * Time.deltaTime;
			}
			else
			{
				Vector3 temp = gameObject.transform.position;
				// The effect takes the bullet's x and y with a z 0.1 above the
				// great-grandparent's, and moves under the grandparent so it stays active after
				// the holder is disabled.
				temp.z = gameObject.transform.parent.parent.parent.position.z + 0.1f;
				effect.transform.position = temp;
				effect.transform.parent = gameObject.transform.parent.parent;
				effect.SetActive(true);
				
				gameObject.transform.parent.gameObject.SetActive(false);
				gameObject.GetComponentInParent<TW_IceTower>().Shuffe();
				// Blocks further updates until the next setEnemy.
				isFire = true;
			}
		}
		else
		{
			
		}
	}
	public void setEnemy(GameObject ene)
	{
		timeShow = 0.8f;
		enemy = ene;
		velocity.y = maxVelocity;
		gravity = 15;
		if(ene.GetComponentInParent<Monster>().isMove == true)
		{
			enemyvelocity = ene.GetComponentInParent<M_Move>().velocity;
		}
		else
		{
			enemyvelocity = new Vector2 (0,0);
		}
		isFire = false;
		// Each shot starts from the holder's local origin, and clearing isSpawn lets the apex
		// retune run again.
		gameObject.transform.localPosition = new Vector3 (0, 0, 0);
		isSpawn = false;
	}
}
