using UnityEngine;

public class UI_WaitingTime : MonoBehaviour {

	public int num;

	// one white stone more; 16 make a tower. The circle's parts (children) show the stones gathered.
	public void activeCircle () {
		num++;
		if (num == 16) {
			TextMesh textTower = GameObject.Find ("CountTower").GetComponent<TextMesh> ();
			textTower.text = (int.Parse (textTower.text) + 1) + string.Empty;
			num = 0;
		}
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild (i).gameObject.SetActive (i < num);
		}
	}
}
