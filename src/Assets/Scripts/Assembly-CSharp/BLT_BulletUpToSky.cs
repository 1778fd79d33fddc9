/*
 * A bullet that rises off the top of the view, then drops straight onto the enemy given to
 * setEnemy. Start reads speed, damage and id from a required parent TW_Effect. Update goes up
 * until y passes the camera's orthographic size, then falls, matching the enemy's "target" child
 * in x. OnTriggerEnter2D matches the enemy object itself, spawns effectPrefab1, may apply a status
 * effect, and sends damage. The showEffect coroutine, started by the caller, spawns effectPrefab2
 * after 0.5 s and destroys the bullet.
 */
using System;
using System.Collections;
using UnityEngine;

public class BLT_BulletUpToSky : MonoBehaviour
{
    public GameObject effectPrefab1;

    public GameObject effectPrefab2;

    public GameObject enemy;

    private GameObject target;

    public float speed;

    public float damage;

    private bool isCollision;

    public float effectPercent;

    public float timeEffect;

    public BLT_BulletUpToSky.EFF effect = BLT_BulletUpToSky.EFF.NONE;

    public int nameBullet;

    private bool isUp = true;

    private float timeUp = 0.3f;

    private float timeDown = 0.3f;

    public BLT_BulletUpToSky()
    {
    }

    private void Start()
    {
        this.speed = base.gameObject.GetComponentInParent<TW_Effect>().fixSpeed;
        this.damage = base.gameObject.GetComponentInParent<TW_Effect>().fixDamage;
        this.nameBullet = base.gameObject.GetComponentInParent<TW_Effect>().nameBullet;
    }

    private void Update()
    {
        // The bullet is destroyed once the enemy's Monster health reaches zero.
        if (this.enemy != null && this.enemy.GetComponent<Monster>().currentHealth <= 0f)
        {
            this.enemy = null;
        }
        if (this.enemy == null)
        {
            UnityEngine.Object.Destroy(base.gameObject);
            return;
        }
        // While the enemy's collider is off, the bullet waits in place instead of being destroyed.
        if (!this.enemy.GetComponent<Collider2D>().enabled)
        {
            return;
        }
        MonoBehaviour.print("co vao");
        if (this.target == null)
        {
            // Needs a child named "target" on the enemy. Finding it uses up this frame.
            this.target = this.enemy.transform.FindChild("target").gameObject;
            return;
        }
        if (this.isUp)
        {
            // For the first 0.3 s the bullet also pulls toward the enemy, by a share equal to the
            // shrinking timer. A 0.02 s frame first moves it 28% of the gap.
            if (this.timeUp > 0f)
            {
                this.timeUp -= Time.deltaTime;
                base.gameObject.transform.position = Vector3.Lerp(base.gameObject.transform.position, this.enemy.transform.position, this.timeUp);
            }
            base.gameObject.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
            base.gameObject.transform.position += new Vector3(0f, this.speed, 0f) * Time.deltaTime;
            // Rising stops once y passes Camera.main.orthographicSize. The next frame starts the
            // fall.
            if (base.gameObject.transform.position.y > Camera.main.orthographicSize)
            {
                this.isUp = false;
                return;
            }
        }
        else
        {
            base.gameObject.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            base.gameObject.transform.position += new Vector3(0f, -this.speed, 0f) * Time.deltaTime;
            float distanceX = this.target.transform.position.x - base.gameObject.transform.position.x;
            // Moves the full x gap in one step, so the falling bullet stays right above the
            // target.
            base.gameObject.transform.position += new Vector3(distanceX, 0f, 0f);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject == this.enemy)
        {
            if (this.effectPrefab1 != null && this.target != null)
            {
                GameObject effect1 = UnityEngine.Object.Instantiate(this.effectPrefab1) as GameObject;
                // The impact effect goes under the target's parent, just in front of the target.
                effect1.transform.parent = this.target.transform.parent;
                effect1.transform.position = this.target.transform.position + new Vector3(0f, -0.03f, -0.1f);
                effect1.SetActive(true);
            }
            float effRate = UnityEngine.Random.Range(0f, 1f);
            if (effRate <= this.effectPercent)
            {
                if (this.effect == BLT_BulletUpToSky.EFF.ICE)
                {
                    other.SendMessage("EffectIce", SendMessageOptions.DontRequireReceiver);
                }
                else if (this.effect == BLT_BulletUpToSky.EFF.FIRE)
                {
                    other.SendMessage("EffectFire", SendMessageOptions.DontRequireReceiver);
                }
                else if (this.effect == BLT_BulletUpToSky.EFF.THUNDER)
                {
                    other.SendMessage("EffectThunder", SendMessageOptions.DontRequireReceiver);
                }
            }
            string data = ConvertString.graftedString(new string[]
            {
                this.nameBullet.ToString(),
                this.damage.ToString()
            });
            other.SendMessage("ApplyDam", data, SendMessageOptions.DontRequireReceiver);
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }

    public IEnumerator showEffect()
    {
        yield return new WaitForSeconds(0.5f);
        if (this.effectPrefab2 != null)
        {
            GameObject effect2 = UnityEngine.Object.Instantiate(this.effectPrefab2) as GameObject;
            effect2.transform.parent = base.gameObject.transform.parent;
            // The enemy must still exist when the 0.5 s wait ends, since the effect is placed at
            // its position.
            effect2.transform.position = this.enemy.transform.position + new Vector3(0.2f, 0f, -0.01f);
            effect2.SetActive(true);
        }
        UnityEngine.Object.Destroy(base.gameObject);
        yield break;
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
