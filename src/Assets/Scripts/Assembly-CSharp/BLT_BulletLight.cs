/*
 * A lobbed projectile that arcs onto the enemy set by setEnemy and splits into three partway
 * through its flight. Each frame, Update sets the horizontal speed so the remaining gap closes in
 * the remaining flight time. At the top of the arc it recomputes gravity so the fall also lands
 * when that time runs out. OnTriggerEnter2D then deals damage and may apply a status effect. The
 * enemy's velocity is read from M_Move when its Monster is moving, both in setEnemy and at the
 * apex.
 */
using System;
using UnityEngine;

public class BLT_BulletLight : MonoBehaviour
{
    public Vector2 velocity;

    public bool isSpawn;

    private float maxVelocity;

    /// <summary>
    /// Seconds of flight left. Update destroys the bullet when it reaches 0, and a hit sets it to
    /// 0.
    /// </summary>
    private float timeShow = 1.2f;

    public GameObject enemy;

    public GameObject effect;

    private Vector2 enemyvelocity;

    private float gravity = 10f;

    /// <summary>
    /// Horizontal direction fixed on the first Update: 0 until then, then 1 or -1.
    /// </summary>
    private int direction;

    /// <summary>
    /// Last horizontal speed whose sign matches direction, so the bullet never turns back
    /// horizontally.
    /// </summary>
    private float currentVec;

    private bool isFallDown;

    /// <summary>
    /// Chance from 0 to 1, compared with a uniform roll on each hit; 0.25 applies eff on about a
    /// quarter of hits.
    /// </summary>
    public float effectPercent;

    public BLT_BulletLight.EFF eff = BLT_BulletLight.EFF.NONE;

    private int nameBullet;

    public float dam;

    public BLT_BulletLight()
    {
    }

    private void Start()
    {
        this.maxVelocity = this.velocity.y;
        if (base.gameObject.GetComponentInParent<TW_Effect>() != null)
        {
            // A parent TW_Effect overrides the damage with a third of its fixDamage.
            this.dam = base.gameObject.GetComponentInParent<TW_Effect>().fixDamage / 3f;
            this.nameBullet = base.gameObject.GetComponentInParent<TW_Effect>().nameBullet;
        }
    }

    private void Update()
    {
        if (this.enemy == null)
        {
            Debug.Log("No enemy");
            UnityEngine.Object.Destroy(base.gameObject);
            return;
        }
        if (this.timeShow <= 0f)
        {
            UnityEngine.Object.Destroy(base.gameObject);
            return;
        }
        // Speed needed to reach the enemy's x in the remaining time, plus the enemy's own drift.
        // Example: enemy 3 units right, 1.2 s left, enemy still gives 2.5.
        this.velocity.x = (this.enemy.transform.position.x - base.gameObject.transform.position.x) / this.timeShow + this.enemyvelocity.x;
        if (this.direction == 0)
        {
            this.currentVec = this.velocity.x;
            if (this.velocity.x >= 0f)
            {
                this.direction = 1;
            }
            else
            {
                this.direction = -1;
            }
        }
        else if (this.direction * this.velocity.x > 0f)
        {
            this.currentVec = this.velocity.x;
        }
        this.velocity.x = this.currentVec;
        this.timeShow -= Time.deltaTime;
        this.velocity.y -= this.gravity * Time.deltaTime;
        // After 0.2 s of the 1.2 s flight this bullet splits. Its clones come with isSpawn already
        // true, so they never split again.
        if (this.timeShow < 1 && !this.isSpawn)
        {
            this.Spawn();
            this.isSpawn = true;
        }
        // Runs once, at the apex. The collider is enabled only on the way down, so the bullet can
        // hit only while falling. z is set just in front of the enemy.
        if (this.velocity.y < 0 && !this.isFallDown)
        {
            this.isFallDown = true;
            base.gameObject.transform.position += new Vector3(0f, 0f, -0.11f);
            base.GetComponent<BoxCollider2D>().enabled = true;
            Vector3 position = base.gameObject.transform.position;
            position.z = this.enemy.transform.position.z - 0.1f;
            base.gameObject.transform.position = position;
            if (this.enemy.GetComponentInParent<Monster>().isMove)
            {
                this.enemyvelocity = this.enemy.GetComponentInParent<M_Move>().velocity;
            }
            else
            {
                this.enemyvelocity = new Vector2(0f, 0f);
            }
            // Solves a fall from rest, dy = g·t²/2, for g, allowing for the enemy's vertical
            // drift. Example: 1.5 units above a still enemy with 0.5 s left gives g = 2·1.5/0.25 =
            // 12.
            this.gravity = 2 * Mathf.Abs(base.gameObject.transform.position.y - this.enemy.transform.position.y - this.enemyvelocity.y * this.timeShow) / (this.timeShow * this.timeShow);
        }
        // Atan only covers -90..90 degrees, so 180 is added when moving left to point the sprite
        // along its velocity.
        float tan = this.velocity.y / this.velocity.x;
        float degree = Mathf.Atan(tan) * Mathf.Rad2Deg;
        if (this.velocity.x > 0)
        {
            base.gameObject.transform.eulerAngles = new Vector3(0f, 0f, degree);
        }
        else if (this.velocity.x < 0)
        {
            base.gameObject.transform.eulerAngles = new Vector3(0f, 0f, degree + 180f);
        }
        else
        {
            base.gameObject.transform.eulerAngles = new Vector3(0f, 0f, 0f);
        }
        base.gameObject.transform.position += new Vector3(this.velocity.x, this.velocity.y, 0f) * Time.deltaTime;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (this.enemy != null)
        {
            if (other == null)
            {
                UnityEngine.Object.Destroy(base.gameObject);
                return;
            }
            // Only the collider on the enemy's parent counts as a hit.
            if (other.gameObject == this.enemy.transform.parent.gameObject)
            {
                Debug.Log("Hit");
                // Setting timeShow to 0 makes Update destroy the bullet even if the Destroy below
                // is delayed. The sprite is hidden, and the effect is reparented to the victim so
                // it stays after the bullet is gone.
                this.timeShow = 0f;
                base.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                this.effect.SetActive(true);
                this.effect.transform.localScale = base.gameObject.transform.localScale;
                this.effect.transform.localEulerAngles = base.transform.localEulerAngles;
                this.effect.transform.parent = other.transform;
                // The payload is "0" plus the damage, joined by ConvertString.graftedString, where
                // the other bullets send nameBullet.
                string data = ConvertString.graftedString(new string[]
                {
                    "0",
                    this.dam.ToString()
                });
                other.SendMessage("ApplyDam", data, SendMessageOptions.DontRequireReceiver);
                float effRate = UnityEngine.Random.Range(0f, 1f);
                if (effRate <= this.effectPercent)
                {
                    if (this.eff == BLT_BulletLight.EFF.ICE)
                    {
                        other.SendMessage("EffectIce", SendMessageOptions.DontRequireReceiver);
                        if (base.gameObject.transform.parent != null)
                        {
                            // An ICE effect also sends HideEnemy to this bullet's parent, if it
                            // has one.
                            base.gameObject.transform.parent.SendMessage("HideEnemy", SendMessageOptions.DontRequireReceiver);
                        }
                    }
                    else if (this.eff == BLT_BulletLight.EFF.FIRE)
                    {
                        other.SendMessage("EffectFire", SendMessageOptions.DontRequireReceiver);
                    }
                    else if (this.eff == BLT_BulletLight.EFF.THUNDER)
                    {
                        other.SendMessage("EffectThunder", SendMessageOptions.DontRequireReceiver);
                    }
                }
                UnityEngine.Object.Destroy(base.gameObject);
            }
        }
    }

    /// <summary>
    /// Makes two copies at the current position with vertical speeds 1 lower and 1 higher, which
    /// fan out. They inherit the remaining flight time and have their Animators enabled.
    /// </summary>
    public void Spawn()
    {
        if (!this.isSpawn)
        {
            GameObject bullet1 = UnityEngine.Object.Instantiate(base.gameObject) as GameObject;
            bullet1.GetComponent<BLT_BulletLight>().velocity.y = this.velocity.y - 1f;
            bullet1.GetComponent<BLT_BulletLight>().isSpawn = true;
            bullet1.GetComponent<BLT_BulletLight>().timeShow = this.timeShow;
            GameObject bullet2 = UnityEngine.Object.Instantiate(base.gameObject) as GameObject;
            bullet2.GetComponent<BLT_BulletLight>().velocity.y = this.velocity.y + 1f;
            bullet2.GetComponent<BLT_BulletLight>().isSpawn = true;
            bullet2.GetComponent<BLT_BulletLight>().timeShow = this.timeShow;
            bullet1.transform.position = base.gameObject.transform.position;
            bullet2.transform.position = base.gameObject.transform.position;
            bullet1.GetComponent<Animator>().enabled = true;
            bullet2.GetComponent<Animator>().enabled = true;
        }
    }

    /// <summary>
    /// Must be called before flight: it restarts the 1.2 s timer and takes the enemy's current
    /// velocity for leading the shot.
    /// </summary>
    public void setEnemy(GameObject ene)
    {
        this.timeShow = 1.2f;
        this.enemy = ene;
        this.maxVelocity = this.velocity.y;
        if (this.enemy.GetComponentInParent<Monster>().isMove)
        {
            this.enemyvelocity = this.enemy.GetComponentInParent<M_Move>().velocity;
        }
        else
        {
            this.enemyvelocity = new Vector2(0f, 0f);
        }
    }

    public enum EFF
    {
        ICE,
        FIRE,
        THUNDER,
        NONE
    }
}
