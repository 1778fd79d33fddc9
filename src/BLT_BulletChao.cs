/*
 * Acts as a pooled projectile. setEnemy aims it at a target and suspends the parent's Collider2D
 * and TW_AttackHit. Update then moves it along that fixed vector until timeEffect runs out,
 * restores the parent and deactivates it. Any "monster" trigger it touches receives damage,
 * sometimes a chaos effect, and a hit animation. Damage and name come from the parent's TW_Effect
 * in Start.
 */
using UnityEngine;
using System;

public class BLT_BulletChao : MonoBehaviour {
	public GameObject enemy;

	GameObject target;
	public float speed;
	private float damage;
	private bool isSetDirection;
	public float timeEffect;
	public float effectPercent;
	public int nameBullet;
	private Vector3 distance;

	public GameObject eff;
	private Vector3 currentScale;
	void Awake()
	{
		// The scale is cached because eff is reparented to each monster it hits, and that can
		// change its local scale.
		currentScale = eff.transform.localScale;
	}
	// Use this for initialization
	void Start () {
		damage = gameObject.GetComponentInParent<TW_Effect>().fixDamage;
		nameBullet = gameObject.GetComponentInParent<TW_Effect>().nameBullet;
	}
	void OnEnable()
	{
		isSetDirection = false;
		gameObject.GetComponent<PolygonCollider2D>().enabled = true;
		gameObject.GetComponent<PolygonCollider2D>().isTrigger = true;
	}
	// Update is called once per frame
	void Update () {
		if(isSetDirection)
		{
			gameObject.transform.position += distance*speed*Time.deltaTime;
			if(timeEffect > 0)
			{
				timeEffect -= Time.deltaTime;
			}
			else
			{
				// This undoes what setEnemy disabled, so the parent tower can attack normally
				// again.
				gameObject.transform.parent.GetComponent<Collider2D>().enabled = true;
				gameObject.transform.parent.GetComponent<TW_AttackHit>().enabled = true;
				DestroyBullet();
			}
		}
	}

	public void setEnemy(GameObject ene)
	{
		enemy = ene;
		gameObject.transform.parent.GetComponent<Collider2D>().enabled = false;
		gameObject.transform.parent.GetComponent<TW_AttackHit>().enemy = null;
		gameObject.transform.parent.GetComponent<TW_AttackHit>().enabled = false;

		MNG_WorldController1 controller = FindObjectOfType(typeof(MNG_WorldController1)) as MNG_WorldController1;
		float distanceHight = 2*Camera.main.orthographicSize/15f*controller.currentZoom;
		float distancewidth = Screen.width*distanceHight/(25f*Screen.height/15f)*controller.currentZoom;
		
		// The vector is not normalized, so a farther enemy makes a faster bullet. It aims one
		// sixth of a width unit left of and one third of a height unit above the enemy.
		distance = enemy.transform.position - gameObject.transform.position + new Vector3(-0.16666667f*distancewidth,0.33333334f*distanceHight,0);
		// With z at -1, each frame also lowers z by speed*deltaTime.
		distance.z = -1;
		isSetDirection = true;
	}
	// Collider 2D
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "monster")
		{
			float effRate = UnityEngine.Random.Range(0f,1f);
			// effRate lies in [0,1], so an effectPercent of 0.3 applies chaos to a moving monster
			// about 30% of the time.
			if(effRate < effectPercent && other.GetComponentInParent<Monster>().isMove)
			{
				other.SendMessage("EffectChaos",SendMessageOptions.DontRequireReceiver);
			}
			string data = ConvertString.graftedString(new string[]{nameBullet+"", damage+""});
			other.SendMessage("ApplyDam",data,SendMessageOptions.DontRequireReceiver);
			
			eff.SetActive(true);
			eff.transform.localScale = currentScale;
			eff.transform.parent = other.transform;
			eff.transform.position = other.transform.position+ new Vector3(0,0,-0.1f);
			eff.GetComponent<Animator>().Play(0);
		}
	}

	public void DestroyBullet()
	{
		gameObject.SetActive(false);
		// It is reset to 3 for the next reuse, which replaces any value set in the Inspector.
		timeEffect = 3;
		isSetDirection = false;
	}
}
