/*
 * A press on this object followed by the pointer leaving it sets a flag; the next Update clears it
 * and calls Spawn, which activates remove and gives it to the scene's MNG_WorldController1 to
 * carry.
 */
using UnityEngine;

public class MP_Remove : MonoBehaviour
{

    bool isClick;
    bool isSpawn = false;
    public GameObject remove;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isSpawn)
        {
            isSpawn = false;
            Spawn();
        }
        
    }
    public void OnMouseDown()
    {
        isClick = true;
    }
    public void OnMouseExit()
    {
        // Exit without a press does nothing.
        if (isClick)
        {
            
            isClick = false;
            isSpawn = true;
        }
    }
    public void Spawn()
    {
        MNG_WorldController1 world =
           FindObjectOfType(typeof(MNG_WorldController1)) as MNG_WorldController1;
        world.isMove = true;
        remove.SetActive(true);

        world.objCarry = remove;
    }
}
