using UnityEngine;

public class UI_PanelExit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/* @method - Exit
	 * Use for function when quit game when quit game
	 * */
	public void Exit () {
		GameObject.Find ("Achivement_System").GetComponent<AchivementSystem> ().saveData ();
		System.Diagnostics.Process.GetCurrentProcess ().Kill ();
	}
	
	/* @method - Cancel
	 * Use for function when close panel
	 * */
	public void Cancel () {
		GameObject shop = GameObject.Find ("Shop");
		if (shop != null) {
			Debug.Log ("Exist");
			shop.transform.FindChild ("Main").FindChild ("RightContent").FindChild ("DisplayLeftContent").FindChild ("ImageTower").GetComponent<Ui_DisplayTowerInShop> ().tw.SetActive (true);
		}
				Destroy (this.gameObject);
	}
}
