/*
 * Plays a pop each time the object is enabled: x and y scale grow by 3 per second until x reaches
 * 1.2, then shrink until x is 1 or less, then stop.
 */
using UnityEngine;

public class M_Tick : MonoBehaviour {
	private bool isStart;
	private bool isDone;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (isStart) {
			Vector3 scale = gameObject.transform.localScale;
			if(scale.x < 1.2 && !isDone)
			{
				scale.x += Time.deltaTime*3;
				scale.y += Time.deltaTime*3;
				gameObject.transform.localScale = scale;
			}
			else
			{
				// Once isDone is set it blocks further growth, so shrinking continues even after x
				// drops back under 1.2.
				isDone = true;
				if(scale.x > 1)
				{
					scale.x -= Time.deltaTime*3;
					scale.y -= Time.deltaTime*3;
					gameObject.transform.localScale = scale;
				}
				else
				{
					isStart = false;
				}
			}
		}
	}
	void OnEnable()
	{
		isStart = true;
		isDone = false;
	}
}
