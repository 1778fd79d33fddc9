/*
 * Makes a set of UI buttons act as exclusive tabs, each optionally showing its own panel. Clicking
 * an unselected button deselects the selected one in objs, restores that button's normal sprite
 * and hides its panel, then selects itself.
 */
using UnityEngine;

public class M_BtInAchievement : MonoBehaviour {

	/* @var object[] GameObject */
	public GameObject[] objs;

	/* @var simple Boolean */
	public bool isSelect;

	/* @var simple Sprite */
	public Sprite simple;
	
	/* @var press Sprite */
	public Sprite press;

	/* @var panel GameObject*/
	public GameObject panel;

	// Use this for initialization
	void Start () {
		if (isSelect) {
			this.GetComponent<UnityEngine.UI.Image>().sprite = press;
		}
		// Only the button named "Achievements" opens its panel on start, whatever isSelect is.
		if (panel != null && this.gameObject.name == "Achievements") {
			panel.SetActive(true);
		}
		UnityEngine.UI.Button bt = this.gameObject.GetComponent<UnityEngine.UI.Button> ();
		bt.onClick.AddListener (() => {
			clickButtonInAchievements ();
		});
	}

	private void clickButtonInAchievements () {
		GameObject.Find ("Sound").GetComponent<SoundGame> ().playSound (2);
		// Clicking the button that is already selected only plays the sound.
		if (!isSelect) {
			for (int i = 0 ; i < objs.Length; i++) {
				M_BtInAchievement script = objs[i].GetComponent<M_BtInAchievement> ();
				if (script.isSelect) {
					script.isSelect = false;
					if (script.panel != null) {
						script.panel.SetActive (false);
					}
					script.GetComponent<UnityEngine.UI.Image>().sprite = script.simple;

					break;
				}
			}
			isSelect = true;
			this.GetComponent<UnityEngine.UI.Image> ().sprite = press;

			if(panel != null) {
				panel.SetActive(true);
			}
		}
	}
}
