/*
 * Moves an arrow along a list of points one segment at a time and turns it to face each segment's
 * grid direction. OnEnable resets its progress, so a pooled arrow can be reused. The first Update
 * snaps the arrow to the first point and sets its rotation. Later Updates place it with
 * MoveTowards at a distance that grows with time multiplied by speed. Within 0.2 on x and y of a
 * segment's end, it snaps there and starts the next segment. After the last point it parks at
 * (0,-7,0) and deactivates. listPoint needs at least two points.
 */
using System.Collections.Generic;
using UnityEngine;

public class M_Arrow : MonoBehaviour
{

    public List<Vector3> listPoint;
    public float speed;
    float timeDiscover;
    bool isSetPos;
    int index;

    Vector2 veloc;
    // Use this for initialization
    void Start()
    {
        veloc = new Vector2(0, 0);
    }

    void OnEnable()
    {
        isSetPos = false;
        index = 0;
        timeDiscover = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isSetPos)
        {
            gameObject.transform.position = listPoint[0];

            int x1 = (int)listPoint[0].x;
            int x2 = (int)listPoint[1].x;
            int y1 = (int)listPoint[0].y;
            int y2 = (int)listPoint[1].y;

            setRotation(x1, x2, y1, y2);

            isSetPos = true;
        }
        else
        {
            // This is the total distance from the segment start, not a per-frame step, and
            // MoveTowards stops it at the segment end.
            timeDiscover += Time.deltaTime * speed;
            Vector3 veloc = listPoint[index + 1] - listPoint[index];

            float heightMove = 0;
            if (this.veloc.y != 0)
            {
                heightMove = veloc.z / (veloc.y / this.veloc.y);
            }

            gameObject.transform.position = Vector3.MoveTowards(listPoint[index], listPoint[index + 1], timeDiscover);

            Vector3 vecLength = transform.position - listPoint[index + 1];
            vecLength.x = Mathf.Abs(vecLength.x);
            vecLength.y = Mathf.Abs(vecLength.y);
            vecLength.z = Mathf.Abs(vecLength.z);
            // Only x and y are checked. For example, at speed 5 and 60 fps each frame adds about
            // 0.083, which is finer than the 0.2 tolerance.
            if (vecLength.x < 0.2f && vecLength.y < 0.2f)
            {
                index++;
                transform.position = listPoint[index];

                if(index < listPoint.Count-1)
                {
                    timeDiscover = 0;
                    int x1 = (int)listPoint[index].x;
                    int x2 = (int)listPoint[index+1].x;
                    int y1 = (int)listPoint[index].y;
                    int y2 = (int)listPoint[index+1].y;

                    setRotation(x1, x2, y1, y2);
                }
                else
                {
                    gameObject.transform.position = new Vector3(0,-7,0);
                    gameObject.SetActive(false);
                }
            }

        }
    }

    /// <summary>
    /// The coordinates are truncated to ints. Equal x means vertical: 180° when y grows, 0°
    /// otherwise. Any other pair is treated as horizontal: 90° when x grows, -90° otherwise. veloc
    /// stores the matching unit direction.
    /// </summary>
    void setRotation(int x1, int x2, int y1, int y2)
    {
        if (x1 == x2)
        {
            if (y1 < y2)
            {
                gameObject.transform.localEulerAngles = new Vector3(0, 0, 180);
                veloc = new Vector2(0, 1);
            }
            else
            {
                gameObject.transform.localEulerAngles = Vector3.zero;
                veloc = new Vector2(0, -1);
            }
        }
        else
        {
            if (x1 < x2)
            {
                gameObject.transform.localEulerAngles = new Vector3(0, 0, 90);
                veloc = new Vector2(1, 0);
            }
            else
            {
                gameObject.transform.localEulerAngles = new Vector3(0, 0, -90);
                veloc = new Vector2(-1, 0);
            }
        }
    }
}
