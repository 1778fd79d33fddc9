using UnityEngine;

public class UI_GuideController : MonoBehaviour {
	public GameObject[] guideContents;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){
		for (int i = 0; i < guideContents.Length; i++) {
			guideContents [i].SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void GoToTutorial(){
		Application.LoadLevel ("Tutorial2");
	}
}
