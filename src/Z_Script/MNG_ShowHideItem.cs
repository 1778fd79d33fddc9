/*
 * Slides this object between the positions of hideObj and showObj. Show or Hide records the start
 * point and direction, and Update then moves the object there at 15 units per second.
 */
using UnityEngine;

public class MNG_ShowHideItem : MonoBehaviour
{
    public GameObject hideObj;
    public GameObject showObj;
    private float timeAnimation;
    private Vector3 distance;
    private float timeDiscover;
    private Vector3 currentPos;
    bool isShow = true;
    // Use this for initialization
    void Start()
    {
        distance = hideObj.transform.position - showObj.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // timeAnimation acts only as a running flag: it is never counted down, just cleared when
        // the target is reached, so a 7.5-unit slide takes 0.5 seconds and a longer one runs past
        // that.
        if (timeAnimation > 0)
        {
            timeDiscover += Time.deltaTime * 15;
            if (isShow)
            {
                gameObject.transform.position = Vector3.MoveTowards(currentPos, showObj.transform.position, timeDiscover);
                if (gameObject.transform.position == showObj.transform.position)
                {
                    timeAnimation = 0;
                }
            }
            else
            {
                gameObject.transform.position = Vector3.MoveTowards(currentPos, hideObj.transform.position, timeDiscover);
                if (gameObject.transform.position == hideObj.transform.position)
                {
                    timeAnimation = 0;
                }
            }
        }
    }



    public void Show()
    {
        timeAnimation = 0.5f;
        isShow = true;
        timeDiscover = 0;
        // Starting from the current position lets a Show interrupt a Hide midway without a jump.
        currentPos = gameObject.transform.position;
    }
    public void Hide()
    {
        timeAnimation = 0.5f;
        isShow = false;
        timeDiscover = 0;
        currentPos = gameObject.transform.position;
    }
}
