/*
 * Applies stored upgrade levels to the tower's damage and range, then widens the firing trigger by
 * the range. It also shows a range indicator that fades out over time. Mouse handlers look up the
 * world controller on each event, and while it is in move mode they report this tower's cell and
 * object to it. Remove moves the tower out of view, sends RemoveEnemy to the range object, and
 * deactivates the tower five seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TW_Effect : MonoBehaviour {
    float timeShow;
    public GameObject range;
    public GameObject rangeFire;
    public Vector2 pos;
    public string nameTower;
    public float fixDamage;
    public float fixRange;
    public float fixSpeed;
    public int nameBullet;

    public GameObject[] bullets;
    GameObject bulletStack;

    float rangeSize;
    // Use this for initialization
    void Start() {
        int upgradeDamage = M_Common.getDataValueTower(nameTower, "power");
        // Each power level adds 10% of the base damage; for example, base 10 at level 3 gives 10 +
        // 3 * 0.1 * 10 = 13.
        fixDamage = fixDamage + (upgradeDamage * 0.1f * fixDamage);

        int upgradeRange = M_Common.getDataValueTower(nameTower, "range");
        // Each range level adds a flat 0.1 rather than a percentage, so level 3 adds 0.3.
        fixRange = fixRange + (upgradeRange * 0.1f);


        Vector2 bSize = rangeFire.GetComponent<BoxCollider2D>().size;
        // The firing trigger grows by fixRange on both axes.
        rangeFire.GetComponent<BoxCollider2D>().size = bSize + new Vector2(fixRange, fixRange);
    }

    // Update is called once per frame
    void Update() {
        if (timeShow > 0) {
            timeShow -= Time.deltaTime;
            Color tempColor = range.GetComponent<SpriteRenderer>().color;
            // Alpha drops by 2/3 per second, so over the 1.5 s set by showStone it falls from 1 to
            // 0.
            tempColor.a -= (2f / 3f) * Time.deltaTime;
            range.GetComponent<SpriteRenderer>().color = tempColor;
        } else {
            // Once the timer has run out, alpha is forced to 0 every frame, so the indicator stays
            // hidden.
            Color tempColor = range.GetComponent<SpriteRenderer>().color;
            tempColor.a = 0f;
            range.GetComponent<SpriteRenderer>().color = tempColor;
        }
    }
    public void OnMouseExit() {
        MNG_WorldController1 control = FindObjectOfType(typeof(MNG_WorldController1)) as MNG_WorldController1;
        if (control.isMove) {
            hideStone();
        }
    }

    public void OnMouseDown() {
        showStone();
    }

    public void OnMouseEnter() {
        MNG_WorldController1 control = FindObjectOfType(typeof(MNG_WorldController1)) as MNG_WorldController1;
        if (control.isMove) {
            // While moving, the indicator appears on hover only if the carried object's tag
            // contains "Remove".
            if (control.objCarry.tag.Contains("Remove")) {
                showStone();
            }
            // Records this tower's cell and object as the controller's current hover target.
            control.posCell = pos;
            control.objOver = gameObject;
        }

    }
    public void showStone() {
        timeShow = 1.5f;
        Color tempColor = range.GetComponent<SpriteRenderer>().color;
        tempColor.a = 1f;
        range.GetComponent<SpriteRenderer>().color = tempColor;
    }

    public void hideStone() {
        Color tempColor = range.GetComponent<SpriteRenderer>().color;
        tempColor.a = 0f;
        range.GetComponent<SpriteRenderer>().color = tempColor;
    }

    public void SetPos(Vector2 tempPos) {
        pos = tempPos;
    }
    public void Remove() {
        // Moving the tower to y = -20 takes it out of view during the five-second wait before
        // deactivation.
        gameObject.transform.position = new Vector3(0, -20, 0);
        rangeFire.SendMessage("RemoveEnemy");
        StartCoroutine(RemoveTower());
    }

    private IEnumerator RemoveTower() {
        yield return new WaitForSeconds(5);
        // The tower is deactivated rather than destroyed.
        gameObject.SetActive(false);
    }
}
