/*
 * Drags a carried object with the mouse and applies it where it is released. While isMove is set,
 * Update keeps objCarry under the pointer. Cells set objOver and posCell as the pointer enters
 * them, so the drop target is the last cell entered. On release, dropObject acts by the carried
 * object's tag: it places a pooled tower, feeds or throws a gem, or sends "Remove". Then the
 * carried object is hidden and both references are cleared.
 */
using UnityEngine;

public class MNG_WorldController1 : MonoBehaviour
{
    public bool isMove;
    public GameObject objCarry;
    public GameObject objOver;
    public Vector2 posCell;
    public float timeScale = 1f;
    public float currentZoom = 1f;
    public float screenH;
    public float screenW;
    public GameObject towerPrefab;

    void Awake()
    {
        // These are half the visible height and, scaled by the aspect, half the width in world
        // units. A size of 5 on 1920×1080 gives screenW 5 × 1920 / 1080 ≈ 8.89.
        screenH = Camera.main.orthographicSize;
        screenW = screenH * Screen.width / Screen.height;
    }

    // Update is called once per frame
    void Update()
    {
        if (isMove)
        {
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The mouse point comes back at the camera's depth, so the carried object keeps its
            // own z.
            pos.z = objCarry.transform.position.z;
            objCarry.transform.position = pos;

            if (Input.GetMouseButtonUp(0))
            {
                if (objOver != null)
                {
                    dropObject();
                }
                // Runs whether or not the drop did anything, so a failed drop still ends the drag.
                objCarry.SetActive(false);
                isMove = false;
                objCarry = null;
                objOver = null;
            }
        }
    }

    void dropObject()
    {
        if (objCarry.tag == "Tower")
        {
            TextMesh textTower = GameObject.Find("CountTower").GetComponent<TextMesh>();
            int num = int.Parse(textTower.text);
            // A tower needs one in stock, a Cell target and no active tower on that cell; the
            // count drops only after the tower is placed.
            if (num > 0 && objOver.tag == "Cell" && isFreeCell())
            {
                placeTower();
                textTower.text = (num - 1) + string.Empty;
            }
        }
        else if (objCarry.tag.Contains("Stone"))
        {
            TowerCanonScript tower = objOver.GetComponent<TowerCanonScript>();
            if (tower != null)
            {
                tower.setStone(objCarry);
            }
            else
            {
                // A gem dropped anywhere but on a tower is thrown: the effect's name tells which
                // gem counter to lower.
                string nameCount = string.Empty;
                switch (objCarry.GetComponent<EFF_StoneEffect>().effect.name)
                {
                    case "stone2Effect":
                        nameCount = "CountRedStone";
                        break;
                    case "IceEffect":
                        nameCount = "CountBlueStone";
                        break;
                    case "stone1Effect":
                        nameCount = "CountYellowStone";
                        break;
                }
                objCarry.GetComponent<EFF_StoneEffect>().ShowEffect();
                TextMesh textCount = GameObject.Find(nameCount).GetComponent<TextMesh>();
                textCount.text = (int.Parse(textCount.text) - 1) + string.Empty;
                GameObject.Find("Achivement").GetComponent<AchivementSystem>().countStoneThrow();
            }
        }
        else if (objCarry.tag == "Remove")
        {
            objOver.SendMessage("Remove", SendMessageOptions.DontRequireReceiver);
        }
    }

    // a cell is taken while an active tower stands on it (a removed tower is moved off the map first)
    bool isFreeCell()
    {
        GameObject towerStack = GameObject.Find("TowerStack");
        for (int i = 0; i < towerStack.transform.childCount; i++)
        {
            Transform tower = towerStack.transform.GetChild(i);
            // Only x and y are compared, since towers stand one unit in front of their cell's z;
            // inactive pooled towers don't count.
            if (tower.gameObject.activeInHierarchy &&
                tower.position.x == objOver.transform.position.x && tower.position.y == objOver.transform.position.y)
            {
                return false;
            }
        }
        return true;
    }

    void placeTower()
    {
        GameObject towerStack = GameObject.Find("TowerStack");
        GameObject tower = null;
        for (int i = 0; i < towerStack.transform.childCount; i++)
        {
            // An inactive child named as the prefab is reused before a new one is made.
            if (towerStack.transform.GetChild(i).name == towerPrefab.name &&
                !towerStack.transform.GetChild(i).gameObject.activeInHierarchy)
            {
                tower = towerStack.transform.GetChild(i).gameObject;
                break;
            }
        }
        if (tower == null)
        {
            tower = Instantiate(towerPrefab) as GameObject;
            tower.transform.parent = towerStack.transform;
            // Renamed so that the name match above finds it for reuse later.
            tower.name = towerPrefab.name;
        }
        tower.SetActive(true);
        tower.transform.position = objOver.transform.position + new Vector3(0, 0, -1);
        TowerCanonScript script = tower.GetComponent<TowerCanonScript>();
        script.pos = posCell;
        script.ShowEffect();
    }
}
