/*
 * Adds gold for completed store purchases. Start initialises the purchase manager and subscribes
 * to purchase results and billing connection results. A successful connection sets isSetUp. A
 * successful purchase reads the saved GM balance, decrypting it unless it is still the default 0.
 * It then adds the amount for the product id and saves the total encrypted.
 */
using UnityEngine;

public class UI_InAppPurchase : BaseIOSFeaturePreview {
	public UI_ItemInShop[] items;
	private bool isSetUp;

	void Awake(){
		
	}

	// Use this for initialization
	void Start () {
		SA_Singleton<UM_InAppPurchaseManager>.instance.Init ();
		UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;
		UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnConnectFinished;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnPurchaseFlowFinishedAction(UM_PurchaseResult result){
		// The handler removes itself on its first call, so it receives no later purchase results.
		UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction -= OnPurchaseFlowFinishedAction;
		if (result.isSuccess) {
			string goldcurent = PlayerPrefs.GetString ("GM", "0");

			if (!goldcurent.Equals ("0")) {
				goldcurent = Encryption.Decrypt(goldcurent);
			}

			int valuecurrent = int.Parse (goldcurent);

			// For example a saved balance of 300 and product gold2 gives 2300.
			if (result.product.id.Equals("gold1")) {
				valuecurrent += 1000;
			}

			else if (result.product.id.Equals("gold2")) {
				valuecurrent += 2000;
			}

			if (result.product.id.Equals("gold3")) {
				valuecurrent += 5000;
			}

			else if (result.product.id.Equals("gold4")) {
				valuecurrent += 10000;
			}

			PlayerPrefs.SetString ("GM", Encryption.Encrypt(valuecurrent + string.Empty));
			PlayerPrefs.Save ();
		}
	}

	void OnBillingConnectFinishedAction(UM_BillingConnectionResult result)
	{
		UM_InAppPurchaseManager.OnBillingConnectFinishedAction -= OnBillingConnectFinishedAction;
		if(result.isSuccess) {
			Debug.Log ("Connected");
		} else {
			Debug.Log ("Failed to connect");
		}
	}

	private void OnConnectFinished(UM_BillingConnectionResult result) {
		if (result.isSuccess) {
			isSetUp = true;
		}
	}
}
