using UnityEngine;

public class EFF_StoneEffect : MonoBehaviour {

	public GameObject effect;

	// the gem's weather effect plays where the gem was dropped; the gem goes back to its stack
	public void ShowEffect () {
		effect.transform.parent = gameObject.transform.parent;
		effect.transform.position = gameObject.transform.position;
		effect.SetActive (true);
		gameObject.SetActive (false);
	}
}
