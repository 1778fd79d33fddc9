using UnityEngine;

/* Arrow use for guide in game, this is class use for perform 
 * arrow for smoothly.
 * */
public class M_ArrowSpawn : MonoBehaviour {

	/* @var timeInterval Float */
	public float timeInterval = 0.5f;

	/* @var timeChange Float */
	private float timeChange;

	/* @var coefficient Int */
	private int coefficient;

	private Vector3 pos;
	// Use this for initialization
	void Awake () {
		timeChange = timeInterval;
		coefficient = 1;
		this.pos = this.gameObject.transform.position;
	}

	void OnEnable() {
		timeChange = timeInterval;
		coefficient = 1;
		this.gameObject.transform.position = this.pos;
	}
	
	// Update is called once per frame
	void Update () {
		if (timeChange > 0) {
			timeChange -= Time.deltaTime;
			
			Vector3 pos = this.gameObject.transform.position;

			pos.x += Time.deltaTime * coefficient;
			this.gameObject.transform.position = pos;
		} else {
			timeChange = timeInterval;
			coefficient *= -1;
		}
	}
}
