/*
 * A homing bullet that chases the enemy given to setEnemy and hits its parent collider. Update
 * destroys it once that enemy's Monster health drops below zero, the enemy goes inactive, or the
 * parent's collider is disabled. On a hit, OnTriggerEnter2D may apply a status effect, leaves
 * effectObj attached to the enemy, sends damage tagged with nameBullet, and destroys itself.
 */
using System;
using UnityEngine;

public class BLT_BulletLightNew : MonoBehaviour
{
    public GameObject effectObj;

    public GameObject enemy;

    public GameObject target;

    public float speed;

    public float damage;

    public float effectPercent;

    /// <summary>
    /// Not read in this class.
    /// </summary>
    public float timeEffect;

    /// <summary>
    /// True: the bullet turns toward the target and moves at a fixed speed along its own axis.
    /// False: it moves straight along the offset vector without turning.
    /// </summary>
    public bool isRotation = true;

    public BLT_BulletLightNew.EFF effect = BLT_BulletLightNew.EFF.NONE;

    public int nameBullet;

    public BLT_BulletLightNew()
    {
    }

    private void Start()
    {
        if (base.gameObject.GetComponentInParent<TW_Effect>() != null)
        {
            // A parent TW_Effect, if present, supplies full damage and the bullet id.
            this.damage = base.gameObject.GetComponentInParent<TW_Effect>().fixDamage;
            this.nameBullet = base.gameObject.GetComponentInParent<TW_Effect>().nameBullet;
        }
    }

    private void OnEnable()
    {
        // Coordinates within 0.001 of zero are snapped to exactly zero when the object is enabled.
        Vector3 position = base.gameObject.transform.position;
        if (Mathf.Abs(position.x) < 0.001f)
        {
            position.x = 0f;
        }
        if (Mathf.Abs(position.y) < 0.001f)
        {
            position.y = 0f;
        }
        base.gameObject.transform.position = position;
    }

    private void Update()
    {
        if (this.enemy != null && this.enemy.transform.parent.GetComponent<Monster>().currentHealth < 0f)
        {
            this.enemy = null;
        }
        if (this.enemy == null || !this.enemy.activeInHierarchy || (this.enemy.transform.parent.GetComponent<Collider2D>() != null && !this.enemy.transform.parent.GetComponent<Collider2D>().enabled))
        {
            UnityEngine.Object.Destroy(base.gameObject);
            return;
        }
        // The first frame with a live enemy only picks the target, so movement starts one frame
        // later.
        if (this.target == null)
        {
            this.target = this.enemy.transform.gameObject;
            return;
        }
        Vector3 vec = this.target.transform.position - base.gameObject.transform.position;
        float degree = 0f;
        // A straight-up or straight-down offset would divide by zero, so it gets a fixed ±90
        // degree angle.
        if (vec.x == 0f)
        {
            if (vec.y > 0f)
            {
                degree = -90f;
            }
            else
            {
                degree = 90f;
            }
        }
        else
        {
            float tan = vec.y / vec.x;
            degree = Mathf.Atan(tan) * Mathf.Rad2Deg;
        }
        // Near-zero x is cleared after the angle is computed, so it only affects the left/right
        // choice below.
        if (Mathf.Abs(vec.x) < 0.0001)
        {
            vec.x = 0f;
        }
        if (this.isRotation)
        {
            if (vec.x < 0)
            {
                base.gameObject.transform.localEulerAngles = new Vector3(0f, 0f, degree + 90f);
            }
            else
            {
                base.gameObject.transform.localEulerAngles = new Vector3(0f, 0f, -90f) + new Vector3(0f, 0f, degree);
            }
        }
        if (this.isRotation)
        {
            base.transform.position += base.transform.right * -this.speed * Time.deltaTime;
        }
        else
        {
            // The step is proportional to the remaining offset, so the bullet slows as it closes
            // in. Example: 2 units away, speed 5, 0.02 s frame gives a 0.2 step.
            base.transform.position += vec * this.speed * Time.deltaTime;
        }
        // The sprite is shown only after the first movement frame.
        base.GetComponent<SpriteRenderer>().enabled = true;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject == this.enemy.transform.parent.gameObject)
        {
            float effRate = UnityEngine.Random.Range(0f, 1f);
            if (effRate <= this.effectPercent)
            {
                if (this.effect == BLT_BulletLightNew.EFF.ICE)
                {
                    other.SendMessage("EffectIce", SendMessageOptions.DontRequireReceiver);
                }
                else if (this.effect == BLT_BulletLightNew.EFF.FIRE)
                {
                    other.SendMessage("EffectFire", SendMessageOptions.DontRequireReceiver);
                }
                else if (this.effect == BLT_BulletLightNew.EFF.THUNDER)
                {
                    other.SendMessage("EffectThunder", SendMessageOptions.DontRequireReceiver);
                }
            }
            this.effectObj.SetActive(true);
            // Reparenting keeps effectObj alive on the enemy after this bullet is destroyed.
            this.effectObj.transform.parent = this.enemy.transform.parent;
            string data = ConvertString.graftedString(new string[]
            {
                this.nameBullet.ToString(),
                this.damage.ToString()
            });
            other.SendMessage("ApplyDam", data, SendMessageOptions.DontRequireReceiver);
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }

    public void setEnemy(GameObject ene)
    {
        this.enemy = ene;
    }

    public enum EFF
    {
        ICE,
        FIRE,
        THUNDER,
        NONE
    }
}
