// Stand-in for the OpenIAB billing plug-in (OnePF): no store here. The store answers on a later
// frame, never inside the call, by messages to the OpenIABEventManager object as the native
// plug-in does: init -> billing supported; queryInventory -> the owned SKUs (none, since every
// purchase is unpaid); purchaseProduct -> purchase failed; consumeProduct -> consumed if owned,
// else failed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace OnePF
{
	public enum OptionsVerifyMode { VERIFY_EVERYTHING }

	public enum SearchStrategy { INSTALLER_THEN_BEST_FIT }

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public class Options
	{
		public int checkInventoryTimeoutMs;
		public int discoveryTimeoutMs;
		public bool checkInventory;
		public OptionsVerifyMode verifyMode;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}

	public class Purchase
	{
		public string Sku { get; private set; }

		public Purchase(string sku) { Sku = sku; }

		public override string ToString() { return "Purchase " + Sku; }
	}

	public class Inventory
	{
		readonly string[] owned;

		public Inventory(string[] owned) { this.owned = owned; }

		public bool HasPurchase(string sku) { return owned.Contains(sku); }

		public Purchase GetPurchase(string sku) { return HasPurchase(sku) ? new Purchase(sku) : null; }

		public override string ToString() { return "Inventory: " + string.Join(",", owned); }
	}

	public static class OpenIAB
	{
		static void Answer(string message, string value)
		{
			OpenIABEventManager.instance.answers.Enqueue((message, value));
		}

		/// <summary>
		/// The mapping is only logged here, whereas OpenIAB records it and uses the store SKU in
		/// later store calls.
		/// </summary>
		public static void mapSku(string sku, string storeName, string storeSku)
		{
			Debug.Log("OpenIAB: " + sku + " mapped to " + storeSku + " on " + storeName);
		}

		public static void init(Options options)
		{
			Debug.Log("OpenIAB: init");
			Answer("OnBillingSupported", "");
		}

		public static void queryInventory(string[] skus)
		{
			Answer("OnQueryInventorySucceeded", string.Join(",", OpenIABEventManager.instance.owned.Where(skus.Contains)));
		}

		/// <summary>
		/// In this stub every purchase answers OnPurchaseFailed on a later frame, so owned never
		/// grows through buying. In OpenIAB the store's purchase flow runs and can succeed.
		/// </summary>
		public static void purchaseProduct(string sku, string developerPayload)
		{
			Debug.Log("OpenIAB: purchase " + sku);
			Answer("OnPurchaseFailed", "not paid: " + sku);
		}

		public static void consumeProduct(Purchase purchase)
		{
			Debug.Log("OpenIAB: consume " + purchase.Sku);
			Answer(OpenIABEventManager.instance.owned.Contains(purchase.Sku) ? "OnConsumePurchaseSucceeded" : "OnConsumePurchaseFailed", purchase.Sku);
		}
	}

	/// <summary>The scene object that gets the store's messages and raises the plug-in's events.</summary>
	public class OpenIABEventManager : MonoBehaviour
	{
		internal static OpenIABEventManager instance;
		internal readonly Queue<(string, string)> answers = new Queue<(string, string)>();
		internal readonly HashSet<string> owned = new HashSet<string>();

		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<Inventory> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;
		public static event Action<Purchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		void Awake()
		{
			instance = this;
		}

		void Update()
		{
			for (int n = answers.Count; n > 0; n--)
			{
				var (message, value) = answers.Dequeue();
				gameObject.SendMessage(message, value);
			}
		}

		void OnBillingSupported(string empty)
		{
			Debug.Log("OpenIAB: billing supported");
			billingSupportedEvent?.Invoke();
		}

		void OnQueryInventorySucceeded(string skus)
		{
			string[] list = skus.Split(',', StringSplitOptions.RemoveEmptyEntries);
			owned.UnionWith(list);
			Debug.Log("OpenIAB: inventory [" + skus + "]");
			queryInventorySucceededEvent?.Invoke(new Inventory(list));
		}

		void OnPurchaseSucceeded(string sku)
		{
			owned.Add(sku);
			Debug.Log("OpenIAB: purchased " + sku);
			purchaseSucceededEvent?.Invoke(new Purchase(sku));
		}

		void OnPurchaseFailed(string error)
		{
			Debug.Log("OpenIAB: purchase failed, " + error);
			purchaseFailedEvent?.Invoke(-1, error);
		}

		void OnConsumePurchaseSucceeded(string sku)
		{
			owned.Remove(sku);
			Debug.Log("OpenIAB: consumed " + sku);
			consumePurchaseSucceededEvent?.Invoke(new Purchase(sku));
		}

		void OnConsumePurchaseFailed(string sku)
		{
			Debug.Log("OpenIAB: consume failed, " + sku + " not owned");
			consumePurchaseFailedEvent?.Invoke(sku);
		}
	}
}
