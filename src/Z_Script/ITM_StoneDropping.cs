/*
 * Flies a stone from currentPos to the object named CannonTower1. On arrival, it returns the stone
 * inactive to the stone stack, starts the Waiting circle and plays sound 1.
 */
using UnityEngine;

public class ITM_StoneDropping : MonoBehaviour
{
    GameObject cannonTower;
    public Vector3 currentPos;
    public float distCovered;
    public GameObject stoneStack;

    // Use this for initialization
    void Start()
    {
    }

    void OnEnable()
    {
        distCovered = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale > 0)
        {
            cannonTower = GameObject.Find("CannonTower1");
            MNG_ZoomController script = FindObjectOfType(typeof(MNG_ZoomController)) as MNG_ZoomController;
            // The allowed distance grows by 15 units per second from the fixed start, so a stone
            // 30 units away arrives after 2 seconds; OnEnable resets it each time the stone is
            // reused.
            distCovered = distCovered + Time.deltaTime * 15;
            gameObject.transform.position = Vector3.MoveTowards(currentPos, cannonTower.transform.position, distCovered);
            if (gameObject.transform.position == cannonTower.transform.position)
            {
                GameObject.Find("Waiting").GetComponent<UI_WaitingTime>().activeCircle();
                gameObject.SetActive(false);
                gameObject.transform.parent = stoneStack.transform;
                gameObject.transform.position = stoneStack.transform.position;

                GameObject.Find("Sound").GetComponent<SoundGame>().playSound(1);

            }
        }
    }

}
