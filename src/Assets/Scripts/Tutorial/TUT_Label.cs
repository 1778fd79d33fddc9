/*
 * Slides the object at speed units per second from its starting position to x = 0, keeping y and
 * z, and restarts each time it is enabled.
 */
using UnityEngine;

public class TUT_Label : MonoBehaviour {

	public Vector3 startPos;
	public Vector3 finishPos;
	private float timeStart;
	public float speed;

	// Use this for initialization
	void Awake () {
		startPos = this.gameObject.transform.position;
		// For example, a start of (4, 1, 0) gives a finish of (0, 1, 0).
		finishPos = startPos - new Vector3(startPos.x, 0, 0);
	}

	void OnEnable() {
		this.gameObject.transform.position = startPos;
		timeStart = 0;
	}
	// Update is called once per frame
	void Update () {
		timeStart += Time.deltaTime * speed;
		this.gameObject.transform.position = Vector3.MoveTowards (startPos, finishPos, timeStart);
	}
}
