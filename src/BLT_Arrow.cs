/*
 * Flies an arrow along an arc toward `enemy` each physics step, then applies damage and a
 * chance-based elemental effect when it touches that enemy. `setEnemy` resets the flight state and
 * has to run first, because `FixedUpdate` removes the arrow while `enemy` is null. In flight, the
 * horizontal speed is recomputed every step so the arrow reaches the enemy's x when the `timeShow`
 * countdown ends, while `gravity` slows the climb. At the apex, gravity is solved again so the
 * descent lands at the enemy's height. Both a hit and a timeout end in `DestroyBullet`, which
 * deactivates the object and clears `enemy` instead of destroying it.
 */
using UnityEngine;

public class BLT_Arrow : MonoBehaviour {
	/// <summary>
	/// Element applied on a hit when the random roll succeeds; `NONE` sends no effect message.
	/// </summary>
	public enum EFF
	{
		ICE,
		FIRE,
		THUNDER,
		NONE
	}

	public Vector2 velocity;
	/// <summary>
	/// The target's velocity from `M_Move`, added to the horizontal aim so the arrow leads a moving
	/// target.
	/// </summary>
	private Vector2 enemyvelocity = new Vector2(0,0);
	
	public bool isSpawn;
	public float maxVelocity;
	
	/// <summary>
	/// Downward acceleration per second. `setEnemy` resets it to 15, and the apex step replaces it
	/// with a solved value.
	/// </summary>
	private float gravity = 20.0f;
	/// <summary>
	/// Remaining flight time in seconds. While it is positive the arrow steers; otherwise it drops
	/// straight down and is removed once it passes -0.2.
	/// </summary>
	private float timeShow;
	public GameObject enemy;

	public EFF eff = EFF.NONE;
	
	public GameObject effect;
	private bool isFallDown = false;
	
	public float dam;
	/// <summary>
	/// Zero until the first flight step, then the sign (-1 or 1) of the first horizontal velocity.
	/// </summary>
	private int direction = 0;
	private float currentVec;

	public float effectPercent;
	private Vector3 effectScale;
	private Vector3 effectPos;
	private int nameBullet;
	// Use this for initialization
	void Awake()
	{
		// Offset of the effect from the arrow, kept so `setEnemy` can move the effect back after a
		// hit has reparented it.
		effectPos = effect.transform.position - transform.position;
		if(this.gameObject.GetComponent<TW_Effect>() != null)
		{
			dam = this.gameObject.GetComponentInParent<TW_Effect>().fixDamage;
			nameBullet = this.gameObject.GetComponentInParent<TW_Effect>().nameBullet;
		}
		// Original effect scale, restored on every hit.
		effectScale = effect.transform.localScale;
	}
	// Update is called once per frame
	void FixedUpdate () {
		if(enemy != null && enemy.transform.parent.gameObject.activeSelf)
		{
			if(timeShow > 0)
			{
				enemyvelocity = enemy.GetComponentInParent<M_Move>().velocity;
				// Remaining horizontal distance divided by remaining time, plus the enemy's speed.
				// Example: enemy 3 units right, `timeShow` 0.5, enemy vx -1 gives 3/0.5 - 1 = 5
				// units/s.
				velocity.x = (enemy.transform.position.x - gameObject.transform.position.x)/timeShow + enemyvelocity.x;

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
					// If the recomputed speed flips sign because the target is now behind,
					// horizontal motion is zeroed, so the arrow never turns back.
					if(direction*velocity.x > 0)
					{
						currentVec = velocity.x;
					}
					else
					{
						velocity.x = 0;
					}
				}
				
				timeShow-=Time.deltaTime;

				velocity.y -= gravity*Time.deltaTime;
				
					// First falling step, which is the apex. `isSpawn` makes this run once per
					// flight; the collider turns on only here, so the arrow cannot hit while
					// climbing.
					if(velocity.y < 0  && !isSpawn)
					{
						isSpawn = true;
						gameObject.transform.position +=new Vector3(0,0,-0.11f);
						GetComponent<Collider2D>().enabled = true;
						Vector3 pos = gameObject.transform.position;
						pos.z = enemy.transform.position.z - 0.1f;
						gameObject.transform.position = pos;

						if(enemy.GetComponentInParent<Monster>().isMove)
						{
							enemyvelocity = enemy.GetComponentInParent<M_Move>().velocity;
						}
						else
						{
							enemyvelocity = new Vector2(0,0);
						}
						// Solves dy = g*t*t/2 for g, where dy is the height gap minus the enemy's
						// vertical travel in the remaining time. Example: 2 units above a still
						// enemy with `timeShow` 0.2 gives g = 2*2/0.04 = 100.
						gravity = 2*Mathf.Abs(gameObject.transform.position.y - enemy.transform.position.y - enemyvelocity.y*timeShow)/(timeShow*timeShow);
					}
					// When vx is 0, float division yields infinity or NaN rather than throwing;
					// the fixed -90 branch below covers that case.
					float tan = (velocity.y)/(velocity.x);
					// Atan returns -90..90 degrees, so leftward flight adds 180 to face along the
					// motion.
					float angle = Mathf.Atan(tan)*180/Mathf.PI; 
					if(velocity.x > 0)
					{
						gameObject.transform.eulerAngles =  new Vector3(0,0,angle);
					}
					else if(velocity.x < 0)
					{
						gameObject.transform.eulerAngles =  new Vector3(0,0,angle +180);
					}
					else
					{
						gameObject.transform.eulerAngles =  new Vector3(0,0,-90);
					}

					gameObject.transform.position += new Vector3(velocity.x,velocity.y,0)*Time.deltaTime;
					
			}
			else 
			{
				// After the timer expires, no gravity is applied, so the arrow falls at its last
				// vertical speed for 0.2 s before removal.
				timeShow-= Time.deltaTime;
				gameObject.transform.localEulerAngles = new Vector3(0,0,-90);
				gameObject.transform.position += new Vector3(0,velocity.y,0)*Time.deltaTime;
				Debug.Log(velocity.y);
				if(timeShow < -0.2f)
				{
					DestroyBullet();
				}
			}
		}
		else
		{
			// Reached when the target is cleared or its parent is inactive.
			DestroyBullet();
		}
	}
	//collision enemy
	void OnTriggerEnter2D(Collider2D other)
	{
		if(enemy != null)
		{
			if(other != null)
			{
				// Only the enemy's parent object counts as a hit; any other collider is ignored.
				if(other.gameObject == enemy.transform.parent.gameObject)
				{
					Debug.Log("Hit");
					timeShow = 0;
					effect.transform.localScale = effectScale;
					// Moving the effect to the arrow's parent keeps it visible after the arrow
					// deactivates.
					effect.transform.parent =	transform.parent;
					effect.SetActive(true);

					// Damage payload of "0" and `dam`, joined by `ConvertString.graftedString` for
					// the `ApplyDam` receiver.
					string data = ConvertString.graftedString(new string[]{"0", dam+""});
					other.SendMessage("ApplyDam",data,SendMessageOptions.DontRequireReceiver);

					// `effectPercent` is a 0..1 probability; for example 0.25 applies the effect
					// on about a quarter of hits, and 1 always applies it.
					float eff = Random.Range(0f,1f);
				 	if(eff <= effectPercent)
					{
						if(this.eff == EFF.ICE)
						{
							other.SendMessage("EffectIce",SendMessageOptions.DontRequireReceiver);
							// Ice also sends `HideEnemy` to the arrow's own parent.
							gameObject.transform.parent.SendMessage("HideEnemy",SendMessageOptions.DontRequireReceiver);
						}
						else if ( this.eff == EFF.FIRE)
						{
							other.SendMessage("EffectFire",SendMessageOptions.DontRequireReceiver);
						}
						else if ( this.eff == EFF.THUNDER)
						{
							other.SendMessage("EffectThunder",SendMessageOptions.DontRequireReceiver);
						}
					}
					
					DestroyBullet();
				}
			}
			else
			{
				DestroyBullet();
			}
		}
	}
	// Set enemy for bullet
	public void setEnemy(GameObject ene)
	{
		// Every shot starts with a 0.6 s flight and an upward speed of `maxVelocity`.
		timeShow = 0.6f;
		enemy = ene;
		velocity.y = maxVelocity;
		isFallDown = false; 

		gravity = 15.0f;
		direction = 0;
		isSpawn = false;
		if(ene.GetComponentInParent<Monster>().isMove)
		{
			enemyvelocity = ene.GetComponentInParent<M_Move>().velocity;
		}
		else
		{
			enemyvelocity = new Vector2(0,0);
		}
	
		GetComponent<BoxCollider2D>().enabled = true;

		// Returns the effect to its stored offset from the arrow.
		effect.transform.position = transform.position + effectPos;
		// Keeps collisions off until the apex step turns them back on.
		GetComponent<Collider2D>().enabled = false;
	}

	void DestroyBullet()
	{
		gameObject.SetActive(false);
		enemy = null;
	}
}
