/*
 * Lets the player drag a tower or coloured stone out of a menu slot. Pressing the slot arms the
 * drag only when its on-screen counter is above zero. Leaving the slot while armed hands a pooled
 * or new stone to MNG_WorldController1 as the carried object. For the tower slot, Update also
 * swaps the sprite each frame to show whether any towers remain.
 */
using UnityEngine;
using System.Collections.Generic;

public class ITM_StoneChoose : MonoBehaviour
{
    bool isClick = false;
    public GameObject stonePrefab;
    bool isGetStone = false;
    public string name;
    public GameObject stack;
    /// <summary>
    /// Pool of stones for this slot, where inactive entries are reused; the first entry must exist
    /// because new stones copy its scale.
    /// </summary>
    public List<GameObject> listStone;
    public Sprite towerOn;
    public Sprite towerOff;
    // Use this for initialization
    void Start()
    {
        isGetStone = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (name.Equals("Tower"))
        {
            // The counter TextMesh must hold an integer, or int.Parse throws; for example, "2"
            // shows towerOn and "0" shows towerOff.
            int num = int.Parse(GameObject.Find("CountTower").GetComponent<TextMesh>().text);
            if (num > 0)
            {
                this.GetComponent<SpriteRenderer>().sprite = towerOn;
            }
            else
            {
                this.GetComponent<SpriteRenderer>().sprite = towerOff;
            }
        }
    }
    public void OnMouseDown()
    {
        int num = 0;
        // A name other than the four cases leaves num at 0, so the drag is never armed.
        switch (name)
        {
            case "Tower":
                num = int.Parse(GameObject.Find("CountTower").GetComponent<TextMesh>().text);
                break;
            case "StoneRed":
                num = int.Parse(GameObject.Find("CountRedStone").GetComponent<TextMesh>().text);
                break;
            case "StoneBlue":
                num = int.Parse(GameObject.Find("CountBlueStone").GetComponent<TextMesh>().text);
                break;
            case "StoneYellow":
                num = int.Parse(GameObject.Find("CountYellowStone").GetComponent<TextMesh>().text);
                break;
        }
        if (num > 0)
        {
            isClick = true;
        }


    }
    public void OnMouseUp()
    {
        isClick = false;
    }
    public void OnMouseExit()
    {
        if (isClick == true)
        {
            GameObject mapObject = GameObject.Find("Map");
            isClick = false;
            MNG_WorldController1 script = FindObjectOfType(typeof(MNG_WorldController1)) as MNG_WorldController1;
            script.isMove = true;
            GameObject stone = null;
            // Reuses the first inactive stone, and only when every pooled stone is active is a new
            // one created and added to the pool.
            for (int i = 0; i < listStone.Count; i++)
            {
                if (!listStone[i].activeInHierarchy)
                {
                    stone = listStone[i];
                    break;
                }
            }
            if (stone == null)
            {
                stone = Instantiate(stonePrefab, Vector3.zero, Quaternion.identity) as GameObject;
                stone.transform.parent = stack.transform;
                stone.transform.localScale = listStone[0].transform.localScale;
                stone.name = this.name;
                listStone.Add(stone);
            }
            stone.SetActive(true);
            // Shifts the stone by -1 on z from its current position before the world controller
            // takes it as objCarry.
            stone.transform.position += new Vector3(0, 0, -1);
            script.objCarry = stone;
        }
    }
}
