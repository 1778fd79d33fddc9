/*
 * Drives a homing bullet that chases its enemy, speeds up to maxSpeed and, on touching the enemy's
 * parent, rolls for an elemental effect, shows an impact effect and sends damage via SendMessage.
 * Damage and bullet type come from a TW_Effect on a parent when one exists. The enemy is set by
 * setEnemy or directly by BLT_BulletFlashNew. When the enemy's health drops below zero, the enemy
 * goes inactive or its parent's collider is disabled, DestroyBullet returns the bullet to its
 * saved parent and deactivates it for reuse.
 */
using UnityEngine;

public class BLT_BulletHit : MonoBehaviour {
	public GameObject effectObj;
	public GameObject enemy;
	public GameObject target;
	public float speed;
	public float maxSpeed = 5;
	public float damage;
	
	public EFF effect = EFF.NONE;
	public float effectPercent;
	public float timeEffect;
	public int nameBullet;

	Animator animator;
	public GameObject parent;
	Vector3 currentScale;
	public bool isRotation = true;
	
	public enum EFF
	{
		ICE,
		FIRE,
		THUNDER,
		NONE
	}
	void Awake()
	{
		// Stores the effect's original scale so it can be restored on every hit after the effect
		// has been reparented.
		currentScale = effectObj.transform.localScale;
	}
	void Start () 
	{
		if(gameObject.GetComponentInParent<TW_Effect>() != null)
		{
			// A bullet under a TW_Effect deals a third of the TW_Effect's fixDamage; one named
			// BulletLightNew deals the full amount.
			damage = gameObject.GetComponentInParent<TW_Effect>().fixDamage * 0.33f;
			
			if(gameObject.name.Equals("BulletLightNew"))
			{
				damage = gameObject.GetComponentInParent<TW_Effect>().fixDamage * 1f;
			}
			nameBullet = gameObject.GetComponentInParent<TW_Effect>().nameBullet;
		}
		
	}
	void OnEnable()
	{
		animator = GetComponent<Animator>();
		if(animator != null)
		{
			animator.Play(0);
		}
		Vector3 temp = gameObject.transform.position;
		if(Mathf.Abs(temp.x) < 0.001f)
		{
			temp.x = 0;
		}
		if(Mathf.Abs(temp.y) < 0.001f)
		{
			temp.y = 0;
		}
		gameObject.transform.position = temp;
		// Each activation restarts at speed 2, and Update adds 2 per second, so reaching the
		// default maxSpeed of 5 takes about 1.5 s.
		speed = 2;
	}
	void Update () 
	{
		if(enemy != null)
		{
			// A monster with health below zero is dropped, so the check below destroys the bullet
			// in this same frame.
			if(enemy.transform.parent.GetComponent<Monster>().currentHealth < 0f)
			{
				enemy = null;
			}
		}
		
		if(enemy == null || enemy.activeInHierarchy == false || (enemy.transform.parent.GetComponent<Collider2D>() != null && 
			enemy.transform.parent.GetComponent<Collider2D>().enabled == false))
		{
			DestroyBullet();
		}
		else
		{
			if(target == null)
			{
				// The first frame after an enemy is set only records the target; movement and
				// visibility start on the next frame.
				target = enemy.transform.gameObject;
			}
			else
			{
				Vector3 vec = target.transform.position - gameObject.transform.position;
				float degree = 0;
				// A purely vertical vector has no tangent, so the angle is set directly.
				if(vec.x == 0)
				{
					if(vec.y > 0)
					{
						degree = -90;
					}
					else
					{
						degree = 90;
					}
				}
				else
				{
					float tan = vec.y / vec.x;
					degree = (Mathf.Atan(tan) * Mathf.Rad2Deg);
				}
				float tan1 = 1;
				if(vec.y != 0)
				{
					tan1 = vec.x / vec.y;
				}
				if(Mathf.Abs(vec.x) < 0.0001f)
				{
					vec.x = 0;
				}
				if(isRotation)
				{
					// Movement follows -transform.right. For a target on the left, Atan already
					// gives that direction; on the right, adding 180 flips it.
					if(vec.x < 0)
					{
						gameObject.transform.localEulerAngles = new Vector3(0, 0, degree);
					}
					else
					{
						gameObject.transform.localEulerAngles = new Vector3(0, 0, 180) + new Vector3 (0, 0, degree);
					}
				}
				if(speed < maxSpeed)
				{
					speed += Time.deltaTime*2;
				}
				if(isRotation)
				{
					transform.position += transform.right *-speed * Time.deltaTime;
					
				}
				else
				{
					// Without rotation, the step uses the unnormalized vector, so the bullet slows
					// as it nears the target.
					transform.position += vec *speed * Time.deltaTime;
				}
				GetComponent<SpriteRenderer>().enabled = true;
			}
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject == enemy.transform.parent.gameObject)
		{
			float temp = Random.Range(0f, 1f);
			// effectPercent is a probability from 0 to 1; for example, 0.25 applies the element on
			// about a quarter of hits. NONE sends no effect message.
			if(temp <= effectPercent)
			{
				if(effect == EFF.ICE)
				{
					other.SendMessage("EffectIce",SendMessageOptions.DontRequireReceiver);
				}
				else if(effect == EFF.FIRE)
				{
					other.SendMessage("EffectFire",SendMessageOptions.DontRequireReceiver);
				}
				else if(effect == EFF.THUNDER)
				{
					other.SendMessage("EffectThunder",SendMessageOptions.DontRequireReceiver);
				}
			}
			effectObj.SetActive(true);
			effectObj.transform.localScale = currentScale;
			// Reparenting the effect to the bullet's parent keeps it active after the bullet
			// deactivates.
			effectObj.transform.parent = transform.parent;
			// Bullet type and damage are packed into one string for the receiver's ApplyDam.
			string tranmission = ConvertString.graftedString(nameBullet + string.Empty,damage+string.Empty);
			other.SendMessage("ApplyDam",tranmission,SendMessageOptions.DontRequireReceiver);
			DestroyBullet();
		}
	}
	public void setEnemy (GameObject ene)
	{
		enemy = ene;
	}
	public void DestroyBullet()
	{
		enemy = null;
		target = null;
		// Restores the saved parent, undoing the reparenting done by BLT_BulletFlashNew, before
		// deactivating.
		if(parent != null)
		{
			gameObject.transform.parent = parent.transform;
		}
		gameObject.SetActive(false);
	}
}
