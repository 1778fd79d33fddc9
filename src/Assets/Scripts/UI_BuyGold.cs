/*
 * Opens the gold shop: hides the upgrade shop, spawns a gold shop copy under Bg at unit scale with
 * zero size delta and zero local z, and stores the hidden upgrade shop in the child UI_ShopList's
 * parent field.
 */
using UnityEngine		;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UI_BuyGold : MonoBehaviour {
	public GameObject shopGold;
	public GameObject shopUpgrade;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowShopGold(){
		shopUpgrade.SetActive (false);
		GameObject tmp = Instantiate (shopGold) as GameObject;
		tmp.transform.parent = GameObject.Find ("Bg").transform;
		tmp.SetActive (true);
		tmp.transform.localScale = new Vector3 (1, 1, 1);
		Vector3 pos = tmp.GetComponent<RectTransform> ().localPosition;
		pos.z = 0;
		tmp.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0, 0);
		tmp.GetComponentInChildren<UI_ShopList> ().parent = shopUpgrade;

		tmp.GetComponent<RectTransform> ().localPosition = pos;

	}
}
