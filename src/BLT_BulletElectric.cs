/*
 * Moves the object back and forth along direction: 0.1 s forward, then a reversal every 0.2 s, so
 * it swings around its start. After defaultTimeOut it deactivates and resets its timers for reuse.
 */
using UnityEngine;


public class BLT_BulletElectric : MonoBehaviour {
	private float timeOut;
	public float defaultTimeOut;
	public Vector2 direction;
	public float speed;
	private float timeMove = 0.1f;
	// Use this for initialization
	void Start () {
		timeOut = defaultTimeOut;
	}
	
	// Update is called once per frame
	void Update () {
		if(timeOut > 0)
		{
			timeOut -= Time.deltaTime;
			if(timeMove > 0)
			{
				timeMove -= Time.deltaTime;
				gameObject.transform.position += new Vector3(direction.x,direction.y,0)*Time.deltaTime*speed;
			}
			else
			{
				// The frame that reverses direction does not move the object.
				timeMove = 0.2f;
				direction = -1f*direction;
			}
		}
		else
		{
			gameObject.SetActive(false);
			timeOut = defaultTimeOut;
			timeMove = 0.1f;
		}
	}
}
