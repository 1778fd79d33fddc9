/*
 * Each frame shrinks the larger of the object's world x and y scales down to the smaller one, so
 * the object renders square whatever its parents' scale.
 */
using UnityEngine;

public class ScaleObjectSquare : MonoBehaviour {

    public GameObject objectScale;
    private Vector3 currentScale;
	void Start () {	
	
	}

    // Update is called once per frame
    void Update()
    {

        Vector3 lossyScale = gameObject.transform.lossyScale;
        currentScale = gameObject.transform.localScale;

        if (lossyScale.x != lossyScale.y)
        {
            // For example, a lossy scale of 2 by 1 halves local x, which gives a world scale of 1
            // by 1.
            if (lossyScale.x > lossyScale.y)
            {
                currentScale.x = (currentScale.x * (lossyScale.y)) / lossyScale.x;
            }
            else
            {
                currentScale.y = (currentScale.y * (lossyScale.x)) / lossyScale.y;
            }

            gameObject.transform.localScale = currentScale;
        }
    }
}
