/*
 * A lobbed shot that, 0.8 s after setEnemy, bursts by showing its effect and destroying itself,
 * without needing a collision. While flying, Update steers it horizontally toward the enemy over
 * the remaining time. At the apex it recomputes gravity so the fall ends at the enemy's height.
 * isFire stops any more updates once the burst has happened.
 */
using System;
using UnityEngine;

public class BLT_BulletNova : MonoBehaviour
{
    public Vector2 velocity;

    public bool isSpawn;

    private float maxVelocity;

    /// <summary>
    /// Starts at 0, so setEnemy must run before the first Update, or the bullet bursts at once.
    /// </summary>
    private float timeShow;

    public GameObject enemy;

    public GameObject effect;

    private Vector2 enemyvelocity = new Vector2(0f, 0f);

    private float gravity = 10f;

    private bool isFallDown;

    private bool isFire;

    public BLT_BulletNova()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (!this.isFire)
        {
            if (this.timeShow <= 0f)
            {
                Vector3 position = base.gameObject.transform.position;
                // The burst's z is 0.1 behind this object's great-grandparent, so the object needs
                // three levels of parents.
                position.z = base.gameObject.transform.parent.parent.parent.position.z + 0.1f;
                this.effect.SetActive(true);
                this.effect.transform.position = position;
                UnityEngine.Object.Destroy(base.gameObject);
                this.isFire = true;
                return;
            }
            // Distance left divided by time left, plus enemy drift. Unlike BLT_BulletLight, the
            // sign may flip, so the bullet can turn back after overshooting.
            this.velocity.x = (this.enemy.transform.position.x - base.gameObject.transform.position.x) / this.timeShow + this.enemyvelocity.x;
            this.timeShow -= Time.deltaTime;
            this.velocity.y -= this.gravity * Time.deltaTime;
            // isSpawn only marks that the apex adjustment has run; this class spawns nothing.
            if (this.velocity.y < 0 && !this.isSpawn)
            {
                this.isSpawn = true;
                base.gameObject.transform.position += new Vector3(0f, 0f, -0.11f);
                Vector3 position2 = base.gameObject.transform.position;
                position2.z = this.enemy.transform.position.z - 0.1f;
                base.gameObject.transform.position = position2;
                if (this.enemy.GetComponentInParent<Monster>().isMove)
                {
                    this.enemyvelocity = this.enemy.GetComponentInParent<M_Move>().velocity;
                }
                else
                {
                    this.enemyvelocity = new Vector2(0f, 0f);
                }
                // Same fall-from-rest solve as BLT_BulletLight: g = 2·|dy − drift·t| / t².
                this.gravity = 2 * Mathf.Abs(base.gameObject.transform.position.y - this.enemy.transform.position.y - this.enemyvelocity.y * this.timeShow) / (this.timeShow * this.timeShow);
            }
            float tan = this.velocity.y / this.velocity.x;
            float degree = Mathf.Atan(tan) * Mathf.Rad2Deg;
            // The sprite points along its y axis, so the angle is offset by ±90, and a vertical
            // fall uses 180.
            if (this.velocity.x > 0)
            {
                base.gameObject.transform.eulerAngles = new Vector3(0f, 0f, degree - 90f);
            }
            else if (this.velocity.x < 0)
            {
                base.gameObject.transform.eulerAngles = new Vector3(0f, 0f, degree + 90f);
            }
            else
            {
                base.gameObject.transform.eulerAngles = new Vector3(0f, 0f, 180f);
            }
            base.gameObject.transform.position += new Vector3(this.velocity.x, this.velocity.y, 0f) * Time.deltaTime;
        }
    }

    public void setEnemy(GameObject enemy)
    {
        this.timeShow = 0.8f;
        this.enemy = enemy;
        this.maxVelocity = this.velocity.y;
        if (enemy.GetComponentInParent<Monster>().isMove)
        {
            this.enemyvelocity = enemy.GetComponentInParent<M_Move>().velocity;
        }
        else
        {
            this.enemyvelocity = new Vector2(0f, 0f);
        }
    }
}
