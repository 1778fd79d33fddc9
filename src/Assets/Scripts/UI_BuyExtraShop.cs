/*
 * Buys one unit of an in-game extra, chosen by the type string, for value gold. OnEnable shows the
 * current count of the matching item. A click checks the TextMoneyExtraShop balance. On success it
 * raises the count or activates the waiting circle and writes the new balance to both money
 * labels; otherwise it shows the notification. Both paths move uicontroller 50 units toward
 * negative z and activate it, then move it back and deactivate it, so its net position is
 * unchanged.
 */
using UnityEngine;

public class UI_BuyExtraShop : MonoBehaviour {
	public int value;
	public GameObject notification;
	public string type;
	private MainGameGetData getData;
	private GameObject uicontroller;
	public TextMesh valueText;

	// Use this for initialization
	void Start () {
		getData = FindObjectOfType (typeof(MainGameGetData)) as MainGameGetData;
		uicontroller = getData.uicontroller;
	}

	void OnEnable(){
		// Fetched here as well as in Start because OnEnable runs before Start on the first enable.
		getData = FindObjectOfType (typeof(MainGameGetData)) as MainGameGetData;
		uicontroller = getData.uicontroller;

		uicontroller.transform.position += new Vector3 (0 , 0,-50);
		uicontroller.SetActive (true);

		switch (type) {
		case "white":
			UI_WaitingTime circle = FindObjectOfType (typeof(UI_WaitingTime)) as UI_WaitingTime;
			int tower = int.Parse(GameObject.Find ("CountTower").GetComponent<TextMesh> ().text);
			// The white value is towers times 16 plus the circle count; for example 3 towers with
			// num 5 show 53.
			valueText.text = string.Empty + (tower * 16 + circle.num);
			break;
		case "red":
			TextMesh tmp1 = GameObject.Find ("CountRedStone").GetComponent<TextMesh> ();
			int value1 = int.Parse (tmp1.text);
			valueText.text = value1 + string.Empty;
			break;
		case "blue":
			TextMesh tmp2 = GameObject.Find ("CountBlueStone").GetComponent<TextMesh> ();
			int value2 = int.Parse (tmp2.text);
			valueText.text = value2 + string.Empty;
			break;
		case "yellow":
			TextMesh tmp3 = GameObject.Find ("CountYellowStone").GetComponent<TextMesh> ();
			int value3 = int.Parse (tmp3.text);
			valueText.text = value3 + string.Empty;
			break;
		case "heart":
			TextMesh tmp4 = GameObject.Find ("textHealth").GetComponent<TextMesh> ();
			int value4 = int.Parse (tmp4.text);
			valueText.text = value4 + string.Empty;
			break;
		default:
			break;
		} 

		uicontroller.transform.position += new Vector3 (0 , 0,50);
		uicontroller.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Unity calls this when the mouse is released over the same collider it was pressed on.
	/// </summary>
	void OnMouseUpAsButton(){
		uicontroller.transform.position += new Vector3 (0 , 0,-50);
		uicontroller.SetActive (true);

		int money = int.Parse (GameObject.Find ("TextMoneyExtraShop").GetComponent<TextMesh> ().text);
		if (money >= value) {
			switch (type) {
			case "white":
				UI_WaitingTime circle = FindObjectOfType (typeof(UI_WaitingTime)) as UI_WaitingTime; 
				circle.activeCircle ();
				int tower = int.Parse(GameObject.Find ("CountTower").GetComponent<TextMesh> ().text);

				valueText.text = string.Empty + (tower * 16 + circle.num);
				break;
			case "red":
				TextMesh tmp1 = GameObject.Find ("CountRedStone").GetComponent<TextMesh> ();
				int value1 = int.Parse (tmp1.text);
				value1++;
				tmp1.text = value1 + string.Empty;
				valueText.text = value1 + string.Empty;
				break;
			case "blue":
				TextMesh tmp2 = GameObject.Find ("CountBlueStone").GetComponent<TextMesh> ();
				int value2 = int.Parse (tmp2.text);
				value2++;
				tmp2.text = value2 + string.Empty;
				valueText.text = value2 + string.Empty;
				break;
			case "yellow":
				TextMesh tmp3 = GameObject.Find ("CountYellowStone").GetComponent<TextMesh> ();
				int value3 = int.Parse (tmp3.text);
				value3++;
				tmp3.text = value3 + string.Empty;
				valueText.text = value3 + string.Empty;
				break;
			case "heart":
				TextMesh tmp4 = GameObject.Find ("textHealth").GetComponent<TextMesh> ();
				int value4 = int.Parse (tmp4.text);
				value4++;
				tmp4.text = value4 + string.Empty;
				// Health is also copied into MainGameGetData.hp so the game state matches the
				// label.
				getData.hp = value4;
				valueText.text = value4 + string.Empty;
				break;
			default:
				break;
			} 
			// For example 120 gold buying an item worth 50 leaves 70, and both money labels
			// receive that same value.
			money -= value;
			GameObject.Find ("TextMoneyExtraShop").GetComponent<TextMesh> ().text = money + string.Empty;
			GameObject.Find ("TextMoneyMainGame").GetComponent<TextMesh> ().text = money + string.Empty;

		} else {
			notification.SetActive(true);
		}
		 uicontroller.transform.position += new Vector3 (0 , 0,50);
		uicontroller.SetActive (false);
	}
}
