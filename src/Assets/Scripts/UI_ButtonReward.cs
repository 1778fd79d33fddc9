/*
 * Shows an achievement reward button in one of three states with its own sprite: 0 not completed,
 * 1 completed but unclaimed, 2 claimed. Only a click in state 1 pays out, and it moves the button
 * to state 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UI_ButtonReward : MonoBehaviour {

	public Sprite notCompleted;
	public Sprite isCompletedAndNotReward;
	public Sprite isReceived;
	public int status;

	// Use this for initialization
	void Start () {
		Button btnClick = gameObject.GetComponent<Button>();
		btnClick.onClick.RemoveAllListeners ();
		btnClick.onClick.AddListener (() => {
			clickButtonReward();
		});	
	}

	public void setStatus(int s){
		status = s;
		switch (s) {
		case 0:
			gameObject.GetComponent<Image> ().sprite = notCompleted;
			break;
		case 1:
			gameObject.GetComponent<Image> ().sprite = isCompletedAndNotReward;
			break;
		case 2:
			gameObject.GetComponent<Image> ().sprite = isReceived;
			break;
		// Other values still set status but keep the current sprite.
		default:
			break;
		}

	}

	private void clickButtonReward(){
		if (status == 1) {
			GameObject.Find ("Sound").GetComponent<SoundGame> ().playSound (2);
			status = 2;
			gameObject.GetComponent<Image> ().sprite = isReceived;
			// The reward comes from the child label with G removed, so 250G gives 250 gold; the
			// achievement id is the parent object's name, which must parse as an integer.
			string valueGold = gameObject.GetComponentInChildren<Text>().text;
			valueGold = valueGold.Replace ("G", string.Empty);
			GameObject.Find ("TextGold").GetComponent<MoneyInAchivement> ().receiveGold (int.Parse (valueGold));

			int id = int.Parse(gameObject.gameObject.transform.parent.gameObject.name);
			M_Common.receiveAchivement (id);

		}
	}

	public void isCompleted(){
		status = 1;
		gameObject.GetComponent<Image> ().sprite = isCompletedAndNotReward;
	}
}
