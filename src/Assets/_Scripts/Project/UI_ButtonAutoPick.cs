/*
 * Hides displayPanelAutoPick on each click of this Button. Start first clears runtime-added
 * listeners, so this handler is the only scripted one.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ButtonAutoPick : MonoBehaviour {
	public GameObject displayPanelAutoPick;
	// Use this for initialization
	void Start () {
		Button bt = gameObject.GetComponent<Button>();
		bt.onClick.RemoveAllListeners();
		bt.onClick.AddListener (() => {
			clickButtonAutoPick();

		});
	}
	
	private void clickButtonAutoPick()
	{
		displayPanelAutoPick.SetActive (false);
	}
}
