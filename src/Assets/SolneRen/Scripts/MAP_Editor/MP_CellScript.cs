/*
 * A map grid cell at column X, row Y. It is placed through M_Common, shows its sprite only while
 * "Grid" is "On", and reports itself to MNG_WorldController1 when the pointer enters it during a
 * drag.
 */
using UnityEngine;

public class MP_CellScript : MonoBehaviour
{
    public int X;
    public int Y;

    public void setPos(Vector2 pos)
    {
        gameObject.transform.position = M_Common.convertCoordinatesToPosition((int)pos.x, (int)pos.y, 0);
    }

    // The grid is drawn only while the "ShowGrid" setting is on
    void Update()
    {
        GetComponent<SpriteRenderer>().enabled = PlayerPrefs.GetString("Grid", "Off").Equals("On");
    }

    public void OnMouseEnter()
    {
        MNG_WorldController1 control = FindObjectOfType(typeof(MNG_WorldController1)) as MNG_WorldController1;
        if (control.isMove)
        {
            control.objOver = gameObject;
            control.posCell = new Vector2(X, Y);
        }
    }
}
