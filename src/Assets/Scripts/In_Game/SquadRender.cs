using UnityEngine;

public class SquadRender : MonoBehaviour {

	private Vector3 currentScale;
	// Use this for initialization
	void Awake () {

		currentScale = this.gameObject.transform.localScale;

	}


	void Start () {
		float size = (float)Screen.width/Screen.height;
		Debug.Log (UnityEngine.Screen.width + "-" + UnityEngine.Screen.height);
		Debug.Log (size);
		// Scales x by aspect ratio over 1.5: 1920x1080 gives 1.78/1.5, about 1.19.
		currentScale.x *= size / 1.5f;
		this.gameObject.transform.localScale = currentScale;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
