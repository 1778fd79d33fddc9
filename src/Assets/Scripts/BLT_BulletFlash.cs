/*
 * Fires a flash ray from a pooled bullet to one target enemy, damages it, and then returns the
 * bullet to the shared TowerStack. A caller sets the target with setEnemy, which also turns on
 * aiming, and then calls ShowFlashRay, whose coroutine controls the timing. Each frame, Update
 * aims and stretches the ray toward the live target. Once the target is gone, Update parks and
 * disables the parent object.
 */
using UnityEngine;
using System.Collections;

public class BLT_BulletFlash : MonoBehaviour {
	public GameObject flashBall;
	public GameObject flashRay;
	public GameObject flashRay1;
	public GameObject flashRay2;
	public GameObject flashRay3;
	public GameObject flashHit;
	public GameObject enemy;
	/// <summary>
	/// Picks which status message the random roll sends to the enemy; NONE sends none.
	/// </summary>
	public EFF effect = EFF.NONE;
	bool isFire = false;
	GameObject stack;
	Animator animator;
	public Vector3 currentScale;
	MNG_WorldController1 controller;
	public Vector3 distance1, distance2;
	/// <summary>
	/// Compared with Random.Range(0, 1): a value of 0.3 applies the effect on rolls up to 0.3.
	/// </summary>
	public float effectPercent;
	public float damage;
	int nameBullet;
	public enum EFF
	{
		ICE,
		FIRE,
		THUNDER,
		NONE
	}
	void Awake()
	{
		stack = GameObject.Find("TowerStack");
		animator = GetComponent<Animator>();
		currentScale = new Vector3 (0.2f,0.2f,1);
		controller = FindObjectOfType (typeof(MNG_WorldController1)) as MNG_WorldController1;
		// Half-length of the ray at which flashRay1 keeps currentScale.x; Update divides the
		// measured half-length by this.
		distance1 = new Vector3 (0.275f, 0, 0);
	}
	void Start () 
	{
		// Damage and bullet id come from a TW_Effect on a parent; without one, damage keeps its
		// Inspector value.
		if(gameObject.GetComponentInParent<TW_Effect>() != null)
		{
			damage = gameObject.GetComponentInParent<TW_Effect>().fixDamage*1;
			nameBullet = gameObject.GetComponentInParent<TW_Effect>().nameBullet;
		}
	}
	void OnEnable()
	{
		animator.Play(0);
	}
	void Update () 
	{
		if(enemy != null)
		{
			// A deactivated enemy is dropped here, and the next frame's else branch returns the
			// bullet to the stack.
			if(enemy.activeInHierarchy == false)
			{
				enemy = null;
			}
			else
			{
				if(isFire == true)
				{
					Vector3 vec = enemy.transform.position - flashRay.transform.position;
					float degree = 0;
					// A vertical vector would divide by zero: -90 plus the 180 offset below gives
					// 90 (up), while 90 gives 270 (down).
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
						// Atan only covers -90 to 90: for vec (-1, 1) it gives -45, and the 180
						// offset below turns that into 135.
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
					if(vec.x > 0)
					{
						flashRay.transform.localEulerAngles = new Vector3(0, 0, degree);
					}
					else
					{
						flashRay.transform.localEulerAngles = new Vector3(0, 0, 180) + new Vector3(0, 0, degree);
					}
					if(flashHit != null)
					{
						flashHit.transform.position = flashRay3.transform.position + new Vector3(0, 0, -0.1f);
					}
				}
				// The ray end follows the enemy but keeps its own z.
				Vector3 temp1 = enemy.transform.position;
				temp1.z = flashRay3.transform.position.z;
				flashRay3.transform.position = temp1;

				Vector3 mid = (flashRay3.transform.position + flashRay1.transform.position) / 2;;
				mid.z = flashRay2.transform.position.z;
				// The scale is half the local span over distance1.x: a span of 0.55 gives 0.275 /
				// 0.275 = 1; a half-span of 0.55 gives 2, so x scale 0.4.
				distance2 = (flashRay3.transform.localPosition - flashRay1.transform.localPosition)/2;
				float scaleValue = distance2.x / distance1.x;
				Vector3 temp2 = currentScale;
				temp2.x = currentScale.x * scaleValue;
				flashRay1.transform.localScale = temp2;
			}
		}
		else
		{
			gameObject.transform.parent.parent = stack.transform;
			gameObject.transform.parent.gameObject.SetActive(false);
			flashBall.GetComponent<SpriteRenderer>().enabled = true;
			flashBall.GetComponent<Animator>().enabled = true;
			flashRay.SetActive(false);
			if(flashHit != null)
			{
				flashHit.SetActive(false);
			}
		}
	}
	public void ShowFlashRay()
	{
		flashBall.GetComponent<SpriteRenderer>().enabled = false;
		flashBall.GetComponent<Animator>().enabled = false;
		StartCoroutine(showRay());
	}
	IEnumerator showRay()
	{
		flashRay.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		if(flashHit != null && enemy != null)
		{
			flashHit.SetActive(true);
			flashHit.transform.position = flashRay3.transform.position + new Vector3(0, 0, -0.1f);
			float temp = Random.Range(0f, 1f);
			if(temp <= effectPercent)
			{
				if(effect == EFF.ICE)
				{
					enemy.transform.parent.SendMessage("EffectIce",SendMessageOptions.DontRequireReceiver);
				}
				else if(effect == EFF.FIRE)
				{
					enemy.transform.parent.SendMessage("EffectFire",SendMessageOptions.DontRequireReceiver);
				}
				else if(effect == EFF.THUNDER)
				{
					enemy.transform.parent.SendMessage("EffectThunder",SendMessageOptions.DontRequireReceiver);
				}
			}
			// The bullet id and damage are joined as strings and sent with ApplyDam to the enemy's
			// parent.
			string tranmission = ConvertString.graftedString (nameBullet + string.Empty,damage+string.Empty);
			enemy.transform.parent.SendMessage("ApplyDam",tranmission,SendMessageOptions.DontRequireReceiver);
		}
		if(enemy != null)
		{
			// A blue tint marks the hit; it is reset to white only if the enemy is still active.
			enemy.transform.parent.GetComponent<SpriteRenderer>().color = Color.blue;
		}
		yield return new WaitForSeconds(0.2f);
		flashRay.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		// Clearing isFire stops the aiming in Update, and the steps after it repeat Update's
		// return to the stack.
		isFire = false;
		if(enemy != null && enemy.activeInHierarchy)
		{
			enemy.transform.parent.GetComponent<SpriteRenderer>().color = Color.white;
		}
		gameObject.transform.parent.parent = stack.transform;
		gameObject.transform.parent.gameObject.SetActive(false);
		flashBall.GetComponent<SpriteRenderer>().enabled = true;
		flashBall.GetComponent<Animator>().enabled = true;
		flashRay.SetActive(false);
		if(flashHit != null)
		{
			flashHit.SetActive(false);
		}
	}
	public void setEnemy(GameObject enemy)
	{
		this.enemy = enemy;
		// Setting isFire lets Update start rotating the ray toward this enemy.
		isFire = true;
	}
}
