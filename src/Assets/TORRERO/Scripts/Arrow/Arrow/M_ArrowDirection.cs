/*
 * Keeps the object active for a quarter second after each enable, then reparents it under the
 * scene object named "ArrowStack" and deactivates it.
 */
using UnityEngine;

public class M_ArrowDirection : MonoBehaviour {

    float timeLife;
    void OnEnable()
    {
        timeLife = .25f;
    }

    void Update()
    {
        if (timeLife > 0)
        {
            timeLife -= Time.deltaTime;
        }
        else
        {
            GameObject obj = GameObject.Find("ArrowStack").gameObject;
            gameObject.transform.parent = obj.transform;
            gameObject.SetActive(false);
        }
    }
}
