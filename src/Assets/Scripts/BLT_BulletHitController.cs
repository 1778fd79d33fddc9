/*
 * Deals damage from a hit area to every collider tagged Enemy that enters it. Each hit calls
 * showDamEffect on the collider's parent, rolls for an ICE, FIRE or THUNDER message, and sends
 * ApplyDam. The full fixDamage and nameBullet are read at Start from a TW_Effect in a parent.
 */
using UnityEngine;

public class BLT_BulletHitController : MonoBehaviour {

	public float damage;
	
	public EFF effect = EFF.NONE;
	public float effectPercent;
	public float timeEffect;
	public int nameBullet;
	
	public enum EFF
	{
		ICE,
		FIRE,
		THUNDER,
		NONE
	}
	void Start () 
	{
		damage = gameObject.GetComponentInParent<TW_Effect>().fixDamage;
		nameBullet = gameObject.GetComponentInParent<TW_Effect>().nameBullet;
	}
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Enemy")
		{
			other.transform.parent.SendMessage("showDamEffect",SendMessageOptions.DontRequireReceiver);
			Debug.Log("Hit");
			float temp = Random.Range(0f, 1f);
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
			// Unlike BLT_BulletHit, this always sends 0 as the type, and damage goes to the
			// collider's parent while effect messages go to the collider itself.
			string tranmission = ConvertString.graftedString(0 + string.Empty,damage+string.Empty);
			other.transform.parent.SendMessage("ApplyDam",tranmission,SendMessageOptions.DontRequireReceiver);
		}
	}
}
