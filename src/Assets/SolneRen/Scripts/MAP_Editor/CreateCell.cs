/*
 * On click, joins the strings in result with commas, prints them as the L1 array of a JSON-like
 * string, then empties the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreateCell : MonoBehaviour
{

    public List<string> result;
    public List<string> result1;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnMouseDown()
    {
        string strRs = string.Empty;
        for (int z = 0; z < result.Count; z++)
        {
            // Items a and b give a,b: the last item takes no trailing comma.
            if (z != result.Count - 1)
            {
                strRs += result[z] + ",";
            }
            else
            {
                strRs += result[z];
            }
        }
        result.Clear();
        print("{\"L1\":[" + strRs + "]}");
    }
}
