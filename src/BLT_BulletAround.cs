/*
 * Damages every collider tagged "Enemy" that enters this trigger, and may add an elemental effect,
 * by sending messages to that collider's parent. `Start` copies `damage` and `nameBullet` from a
 * `TW_Effect` above it when one exists. When `isDestroyParent` is set, `Disable` hides the parent
 * and this object, and `OnDestroy` destroys the parent.
 */
using UnityEngine;
using System;

public class BLT_BulletAround : MonoBehaviour {
	public enum EFF
	{
		ICE,
		FIRE,
		THUNDER,
		NONE
	}

	public float damage;
	public float effectPercent;
	public float timeEffect;
	public bool isDestroyParent = true;
	public EFF effect = EFF.NONE;
	public int nameBullet;
	GameObject stack;
	// Use this for initialization
	void Start () {
		if(this.gameObject.GetComponentInParent<TW_Effect>() != null)
		{
			damage = this.gameObject.GetComponentInParent<TW_Effect>().fixDamage;
			nameBullet = this.gameObject.GetComponentInParent<TW_Effect>().nameBullet;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Enemy")
		{
			Debug.Log("hit");
			// Payload of `nameBullet` and `damage`, joined by `ConvertString.graftedString`. The
			// receivers live on the parent, not on the tagged collider.
			other.transform.parent.SendMessage("ApplyDam",ConvertString.graftedString(
				new string[]{nameBullet.ToString(),damage+""}), SendMessageOptions.DontRequireReceiver);
			float eff = UnityEngine.Random.Range(0f,1f);
			// The effect is skipped if the roll exceeds `effectPercent` or the parent is inactive
			// in the hierarchy.
			if(eff <= effectPercent  && other.transform.parent.gameObject.activeInHierarchy)
			{
				if(this.effect == EFF.ICE)
				{
					other.transform.parent.SendMessage("EffectIce",SendMessageOptions.DontRequireReceiver);
				}
				else if ( this.effect == EFF.FIRE)
				{
					other.transform.parent.SendMessage("EffectFire",SendMessageOptions.DontRequireReceiver);
				}
				else if ( this.effect == EFF.THUNDER)
				{
					other.transform.parent.SendMessage("EffectThunder",SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
		
	void OnDestroy()
	{
		if(isDestroyParent)
		{
			Destroy(gameObject.transform.parent.gameObject);
		}
		// Forces a full garbage collection each time this object is destroyed.
		System.GC.Collect();
	}

	void Disable()
	{

		if(isDestroyParent)
		{
			// Turns the parent's sprite back on before hiding the parent, so the sprite shows when
			// the parent is next activated.
			if(gameObject.transform.parent.GetComponent<SpriteRenderer>() != null)
			{
				gameObject.transform.parent.GetComponent<SpriteRenderer>().enabled = true;
			}
			if(transform.parent.gameObject.activeInHierarchy)
			{
				transform.parent.gameObject.SetActive(false);
			}
			gameObject.SetActive(false);
		}
	}
}
