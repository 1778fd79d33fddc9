/*
 * Walks the object through the ways waypoints in order at speed units per second and switches
 * animator flags for the upward leg. It destroys the object on reaching the last waypoint.
 */
using UnityEngine;

public class TUT_Monster : MonoBehaviour {

	private int index;

	private float timeStart;
	public float speed;
	public GameObject[] ways;

	private Animator animator;
	// Use this for initialization
	void OnEnable () {
		timeStart = 0;
		this.gameObject.transform.position = ways [0].transform.position;


		animator = this.GetComponent<Animator>();
		
		animator.SetBool ("isAcross", true);
		animator.SetBool ("isUp", false);
		animator.SetBool ("isDown", false);
	}
	
	// Update is called once per frame
	void Update () {

		if (index < ways.Length - 1) {
			timeStart += Time.deltaTime * speed;
			this.gameObject.transform.position = Vector3.MoveTowards (ways [index].transform.position, 
			                                                          ways [index + 1].transform.position, timeStart);
			// MoveTowards stops exactly on the target, so equality marks arrival, and timeStart
			// then restarts for the next leg.
			if (this.gameObject.transform.position == ways [index + 1].transform.position) {
				this.gameObject.transform.position = ways[index + 1].transform.position;
				timeStart = 0;
				index ++;

				// Index 1 starts the upward leg, and from index 2 the across animation resumes.
				if(index == 1) {
					animator.SetBool ("isAcross", false);
					animator.SetBool ("isUp", true);
					animator.SetBool ("isDown", false);
				} else if(index == 2) {
					animator.SetBool ("isAcross", true);
					animator.SetBool ("isUp", false);
					animator.SetBool ("isDown", false);
				}

			}
			if (index == ways.Length - 1) {
				Destroy(this.gameObject);
			}
		}
	}
}
