/*
 * Scales this object's local x by the parent Monster's current health over the health read on
 * enable, so it works as a shrinking bar.
 */
using UnityEngine;

public class M_Health : MonoBehaviour {

	private float healthDisplay;
	public float healthMax;

	// Use this for initialization
	void OnEnable () {
		healthDisplay = 0;
		healthMax = gameObject.transform.parent.GetComponent<Monster>().health;
	}
	
	// Update is called once per frame
	void Update () {
		healthDisplay = gameObject.transform.parent.GetComponent<Monster>().health;
		if (healthDisplay > 0) {
			displayHealthMonster(healthDisplay);
		}
	}
	
	void displayHealthMonster (float hp) {
		// Full health gives 1, while 50 of 100 gives 0.5.
		float healthBar = hp / healthMax;
		Vector3 temp = new Vector3(healthBar, 1, 1);
		gameObject.transform.localScale = temp;
	}

}
