/*
 * Swaps this object's Image sprite to show achievement progress: code 0 shows the not-completed
 * sprite, code 1 the completed-but-unrewarded one.
 */
using UnityEngine;
using UnityEngine.UI;
public class UI_AvaReward : MonoBehaviour {
	public Sprite notCompleted;
	public Sprite isCompletedAndNotReward;
	public int status;
	// Use this for initialization
	void Start () {
	
	}
	public void setAva(int s)
	{
		// Any other code leaves the sprite as it is, and status is not changed here.
		if (s == 0) {
			gameObject.GetComponent<Image> ().sprite = notCompleted;

		} else if (s == 1) {
			gameObject.GetComponent<Image> ().sprite = isCompletedAndNotReward;

		}
	}
	public void isCompleted()
	{
		status = 1;
		gameObject.GetComponent<Image> ().sprite = isCompletedAndNotReward;

	}

}
