/*
 * When the button on this object is clicked, plays sound 2 and shows one of two guide panels,
 * picked by the object's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseContentGuide : MonoBehaviour {
	public GameObject guideMonster;
	public GameObject guideTower;
	// Use this for initialization
	void Start () {
		Button btn = gameObject.GetComponent<Button>();
		// Clearing the listeners first means only this handler runs on a click.
		btn.onClick.RemoveAllListeners ();
		btn.onClick.AddListener (delegate {
			clickChooseGuide();
		});
	}

	void clickChooseGuide()
	{
		GameObject.Find ("Sound").GetComponent<SoundGame> ().playSound (2);
		// Only an object named exactly "LeftContent" opens the tower guide; any other name opens
		// the monster guide.
		if (gameObject.name == "LeftContent")
		{
			guideTower.SetActive(true);
		}else
		{
			guideMonster.SetActive(true);
		}
	}
}
