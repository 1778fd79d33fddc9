// Stand-in for the Ultimate Mobile in-app billing plug-in (Stan's Assets: SA_Singleton, BaseIOSFeaturePreview,
// UM_InAppPurchaseManager, UM_PurchaseResult, UM_BillingConnectionResult). There is no store here: connecting
// fails and every purchase comes back unpaid (isSuccess false), a frame later as the store would answer.
// Only a test may make a purchase succeed, by calling UM_InAppPurchaseManager.CompleteForTest(productId);
// nothing in the game or the host calls it.
using System;
using System.Collections;
using UnityEngine;

// The plug-in's base for its example screens (GUI helpers, unused here).
public class BaseIOSFeaturePreview : MonoBehaviour
{
}

// One component of type T, found in the scene or created on a GameObject named after T.
public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T current;

	public static T instance
	{
		get
		{
			if (current == null)
			{
				current = UnityEngine.Object.FindObjectOfType(typeof(T)) as T;
				if (current == null)
					current = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return current;
		}
	}
}

public class UM_InAppProduct
{
	string productId;

	public UM_InAppProduct(string id)
	{
		productId = id;
	}

	public string id
	{
		get { return productId; }
	}
}

public class UM_PurchaseResult
{
	public bool isSuccess;
	public UM_InAppProduct product;
}

public class UM_BillingConnectionResult
{
	public bool isSuccess;
}

public class UM_InAppPurchaseManager : SA_Singleton<UM_InAppPurchaseManager>
{
	public static event Action<UM_PurchaseResult> OnPurchaseFlowFinishedAction;
	public static event Action<UM_BillingConnectionResult> OnBillingConnectFinishedAction;

	// Connects to the store: the answer (no store: failure) comes on the next frame.
	public void Init()
	{
		StartCoroutine(AnswerConnect());
	}

	// Starts buying a product: the answer (unpaid) comes on the next frame.
	public void Purchase(string productId)
	{
		StartCoroutine(AnswerPurchase(productId));
	}

	IEnumerator AnswerConnect()
	{
		yield return null;
		var result = new UM_BillingConnectionResult { isSuccess = false };
		if (OnBillingConnectFinishedAction != null)
			OnBillingConnectFinishedAction(result);
	}

	IEnumerator AnswerPurchase(string productId)
	{
		yield return null;
		RaisePurchase(productId, false);
	}

	// A fresh start (Engine.Reset): listeners of the previous run are forgotten.
	internal static void ResetRun()
	{
		OnPurchaseFlowFinishedAction = null;
		OnBillingConnectFinishedAction = null;
	}

	// For tests only: the store reports productId as paid, at once.
	public static void CompleteForTest(string productId)
	{
		RaisePurchase(productId, true);
	}

	static void RaisePurchase(string productId, bool paid)
	{
		var result = new UM_PurchaseResult { isSuccess = paid, product = new UM_InAppProduct(productId) };
		if (OnPurchaseFlowFinishedAction != null)
			OnPurchaseFlowFinishedAction(result);
	}
}
