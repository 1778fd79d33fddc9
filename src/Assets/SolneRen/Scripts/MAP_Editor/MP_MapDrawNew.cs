/*
 * Builds a 25 by 15 grid of cell objects for the current level at scene start, sets that level's
 * background sprite, and tags cells from the level's JSON data. The level number is the first
 * '/'-separated field of the decrypted "Current" preference, or 1 when nothing is saved. Cells
 * listed under "Land" are tagged "Land" and shifted 0.2 along negative z, and cells listed under
 * "Cell" are tagged "Cell". The spawn and data objects are switched on only after the grid has
 * been built and tagged.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

public class MP_MapDrawNew : MonoBehaviour
{
    TextAsset mapData;
    public GameObject cellPrefab;
    public int[,] mapValue;
    public GameObject[,] cells;
    public GameObject bg;
    public GameObject spawm;
    public GameObject getData;

    void Start()
    {
        int level = 1;
        string maplv = PlayerPrefs.GetString("Current", string.Empty);
        if (!maplv.Equals(string.Empty))
        {

            maplv = Encryption.Decrypt(maplv);
            string[] strings = maplv.Split('/');

            // For example, a decrypted value beginning "3/" loads infomap3 and MAP3.
            level = int.Parse(strings[0]);

        }
        // The JSON coordinates must stay within x 0 to 24 and y 0 to 14 to index this array.
        cells = new GameObject[25, 15];
        mapData = Resources.Load("DataMap/infomap" + level) as TextAsset;

        print("Map/MAP" + level + ".jpg");

        var sprite = Resources.Load("map/MAP" + level, typeof(Sprite)) as Sprite;
        bg.GetComponent<SpriteRenderer>().sprite = sprite;

        for (int x = 0; x < 25; ++x)
        {
            for (int y = 0; y < 15; ++y)
            {
                GameObject cell = Instantiate(cellPrefab) as GameObject;
                cell.name = "cell" + x + ":" + y;
                cell.GetComponent<MP_CellScript>().X = x;
                cell.GetComponent<MP_CellScript>().Y = y;
                cell.GetComponent<MP_CellScript>().setPos(new Vector2(x, y));
                cell.transform.parent = this.transform;
                cells[x, y] = cell;
            }
        }
        Dictionary<string, object> dic = Json.Deserialize(mapData.text) as Dictionary<string, object>;

        List<object> Land = dic["Land"] as List<object>;
        for (int i = 0; i < Land.Count; i++)
        {

            Dictionary<string, object> dicData = Land[i] as Dictionary<string, object>;

            // Concatenating an empty string lets a JSON number and a JSON string be parsed the
            // same way.
            cells[int.Parse(dicData["x"] + string.Empty), int.Parse(dicData["y"] + string.Empty)].tag = "Land";
            cells[int.Parse(dicData["x"] + string.Empty), int.Parse(dicData["y"] + string.Empty)].transform.position += new Vector3(0, 0, -0.2f);
        }
        // This runs after Land, so a cell listed in both ends up tagged "Cell" but keeps the z
        // shift.
        List<object> Cell = dic["Cell"] as List<object>;
        for (int i = 0; i < Cell.Count; i++)
        {

            Dictionary<string, object> dicData = Cell[i] as Dictionary<string, object>;

            cells[int.Parse(dicData["x"] + string.Empty), int.Parse(dicData["y"] + string.Empty)].tag = "Cell";
        }
        spawm.SetActive(true);
        getData.SetActive(true);
    }
}
