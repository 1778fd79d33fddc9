using UnityEngine;

public class TUT_Button : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnMouseUpAsButton() {

		if (gameObject.name.Equals ("btReplay")) {
			gameObject.transform.parent.gameObject.SetActive (false);
			TUT_Controller manager = FindObjectOfType (typeof(TUT_Controller)) as TUT_Controller;
			manager.StartGame ();
		} else {
			Time.timeScale = 1;
			Application.LoadLevel ("MenuScene");

		}

	}
}
