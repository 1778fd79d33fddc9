/*
 * Runs a cannon shot. `SpawnBullet` hides the muzzle-flash sprite, shows `bullet` at its stored
 * offset and starts a 0.7 s arc. `Update` then steers that arc toward `enemy` the same way the
 * arrow does, re-solving gravity at the apex. When time runs out, `bulletHit` plays just above the
 * landing point and the bullet hides. `isFire` gates all motion between those two points.
 */
using UnityEngine;
public class BLT_BulletCanon : MonoBehaviour {
	public GameObject bullet;
	public GameObject bulletBang;
	public GameObject bulletHit;
	/// <summary>
	/// True from `SpawnBullet` until the landing frame.
	/// </summary>
	private bool isFire;
	public Vector2 velocity;
	private Vector2 enemyvec = new Vector2(0,0);
	public GameObject enemy;

	private bool isFallDown = false; 
	private int direction = 0;
	private float currentVec;
	public float maxVelocity;
	/// <summary>
	/// Remaining flight seconds; at zero or below, the landing branch runs.
	/// </summary>
	private float timeShow = 1;
	private GameObject stack;
	/// <summary>
	/// Gravity, reset to 15 per shot and replaced at the apex.
	/// </summary>
	private float grav = 15;
	private Vector3 currentPos;

	// Use this for initialization
	void Awake()
	{
		// The bullet's start offset, reapplied on every shot.
		currentPos = bullet.transform.position - gameObject.transform.position;
	}
	void Start () {
		stack = GameObject.Find("TowerStack");
	}
	void OnEnable()
	{	
		GetComponent<Animator>().Play(0);
	}
	// Update is called once per frame
	void Update () {
		if(isFire)
		{
			if(timeShow > 0)
			{
				// Without a live enemy, `velocity.x` keeps its last value and the bullet coasts.
				if(enemy != null && enemy.activeInHierarchy)
				{
				enemyvec = enemy.GetComponentInParent<M_Move>().velocity;
					// Distance over remaining time plus enemy speed, as in `BLT_Arrow`.
					velocity.x = (enemy.transform.position.x - bullet.transform.position.x)/timeShow + enemyvec.x;
				
				if(direction == 0)
				{
					currentVec = velocity.x;
					if(velocity.x < 0)
					{
						direction = -1;
					}
					else
					{
						direction = 1;
					}

				}
				else
				{
					if(direction*velocity.x > 0)
					{
						currentVec = velocity.x;
					}
					else
					{
						velocity.x = 0;
					}
				}
				// Enforces a minimum horizontal speed of 0.5 toward the enemy's side. Example: a
				// sign flip zeroes vx, and an enemy to the left then sets -0.5.
				if(Mathf.Abs(velocity.x) < 0.2f)
				{	if(enemy.transform.position.x < bullet.transform.position.x)
					{
					velocity.x = -0.5f;
					}
					else
					{
						velocity.x= 0.5f;
					}
				}
				}
				timeShow -= Time.deltaTime;
				velocity.y -= grav*Time.deltaTime;
				
					//set turning
					float tan = (velocity.y)/(velocity.x);
					float angle = Mathf.Atan(tan)*180/Mathf.PI; 
					// The apex is handled once per shot; gravity is re-solved only when an enemy
					// is still set.
					if(!isFallDown && velocity.y < 0)
					{
						isFallDown = true;

						if(enemy != null && enemy.activeInHierarchy)
						{
							if(enemy.GetComponentInParent<Monster>().isMove)
							{
								enemyvec = enemy.GetComponentInParent<M_Move>().velocity;
							}
							else
							{
								enemyvec = new Vector2(0,0);
							}
						}
						if(enemy != null)
						grav = 2*Mathf.Abs(bullet.transform.position.y - enemy.transform.position.y - enemyvec.y*timeShow)/(timeShow*timeShow);
					}
					if(velocity.x > 0)
					{
						// Rightward flight rotates by angle-90 and leftward by angle+90; a vx of
						// exactly 0 takes the leftward branch.
						bullet.transform.eulerAngles = new Vector3(0,0,angle-90);
					}
					else
					{
						bullet.transform.eulerAngles = new Vector3(0,0,angle+90);
					}

					bullet.transform.position += new Vector3(velocity.x,velocity.y,0)*Time.deltaTime;
			}
			else
			{
					Vector3 ve = (bullet.transform.position + new Vector3(0,0.2f,0));
					// The hit effect's z is 0.1 beyond the transform three levels above the
					// bullet.
					ve.z = bullet.transform.parent.parent.parent.position.z + 0.1f;
					bulletHit.transform.position = ve;
					bulletHit.SetActive(true);
					bulletHit.GetComponent<Animator>().Play(0);
					bullet.SetActive(false);
					isFire = false;
			}
		}
	}

	public void SpawnBullet()
	{
		bulletBang.GetComponent<SpriteRenderer>().enabled = false;
		bullet.SetActive(true);
		isFire = true;
		timeShow = 0.7f;
		if(enemy != null && enemy.activeInHierarchy)
		{
			if(enemy.GetComponentInParent<Monster>().isMove)
			{
				enemyvec = enemy.GetComponentInParent<M_Move>().velocity;
			}
			else
			{
				enemyvec = new Vector2(0,0);
			}
		}
		else
		{
			// An inactive enemy is dropped, so `Update` flies the shot without steering.
			enemy = null;
		}
		velocity.y = maxVelocity;
		grav = 15;

		bullet.transform.position = gameObject.transform.position + currentPos;
		direction = 0;
		isFallDown = false;
	}

	public void HideEffect()
	{
		bulletBang.GetComponent<SpriteRenderer>().enabled = false;
	}
	void OnDisable()
	{
		GetComponent<SpriteRenderer>().enabled = true;
	}

}
