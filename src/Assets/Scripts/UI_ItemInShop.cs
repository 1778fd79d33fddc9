using UnityEngine;
using UnityEngine.UI;

public class UI_ItemInShop : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Button btnClick = gameObject.GetComponent<Button> ();
		btnClick.onClick.RemoveAllListeners ();
		btnClick.onClick.AddListener (() => {
			clickItem();
		});
	}

	/* @method - clickItem
	 * Buys the gold pack named by this object ("gold1".."gold4"); UI_InAppPurchase adds the gold when it is paid
	 * */
	private void clickItem () {
		SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase (gameObject.name);
	}
}
