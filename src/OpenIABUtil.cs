/*
 * Wraps the OpenIAB billing plugin for a fixed list of SKUs on the Google store. Start maps every
 * SKU to itself, and initializeIAB configures and starts billing. The plugin reports back through
 * static events, which this component subscribes to only while enabled. A billing-supported event
 * marks initialization and may trigger an inventory query. Inventory and purchase results are
 * cached and turned into calls to gm.updateUi, while _label keeps the latest status or error text.
 */
using OnePF;
using UnityEngine;
using System.Collections.Generic;

public class OpenIABUtil : MonoBehaviour
{
	public string googlePublicKey;
	public GameManager gm;
	public string[] skuArray;

	private bool checkingInventoryFirst;
	private bool _isInitialized;
	private Inventory _inventory;
	private string _label = string.Empty;

	/*************************************
	 * Event Callback for billing and inventory.
	*************************************/
	private void OnEnable()
	{
		// Handlers are attached on enable and removed in OnDisable, so a disabled component
		// receives no callbacks.
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

	private void OnDisable()
	{
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	private void Start()
	{
		foreach (string sku in skuArray)
		{
			// Each SKU uses the same identifier in the app and in the Google store.
			OpenIAB.mapSku(sku, OpenIAB_Android.STORE_GOOGLE, sku);
		}
	}

	/************************************* 
	 * public method. 
	*************************************/

	public bool isInitializeIAB()
	{
		return _isInitialized;
	}

	public void initializeIAB(bool checkingInventory)
	{
		// Remembered so that billingSupportedEvent knows whether to query inventory after setup.
		checkingInventoryFirst = checkingInventory;

		Options options = new Options();
		// The inventory check may take up to 20 seconds and store discovery up to 10.
		options.checkInventoryTimeoutMs = 20000;
		options.discoveryTimeoutMs = 10000;
		options.checkInventory = checkingInventory;
		// Purchases are verified against the Google public key supplied in storeKeys.
		options.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
		options.storeKeys = new Dictionary<string, string>
		{
			{OpenIAB_Android.STORE_GOOGLE, googlePublicKey}
		};
		options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
		OpenIAB.init(options);
	}

	public string[] getSkuArray()
	{
		return skuArray;
	}

	public void queryInventory()
	{
		OpenIAB.queryInventory(skuArray);
	}

	public void purchaseProduct(int index)
	{
        OpenIAB.purchaseProduct(skuArray[index], string.Empty);
	}

	public void consumeProduct(int index)
	{
		// Consumes only when inventory has been loaded and shows an owned purchase for that SKU.
		if (_inventory != null && _inventory.HasPurchase(skuArray[index]))
		{
			OpenIAB.consumeProduct(_inventory.GetPurchase(skuArray[index]));
		}
	}

	public Inventory getInventory() { return _inventory; }

	/// <summary>
	/// These methods and hasPurchases dereference _inventory directly, so they expect a successful
	/// inventory query first.
	/// </summary>
	public Purchase getPurchase(int index) { return _inventory.GetPurchase(skuArray[index]); }

	public bool hasPurchase(int index) { return _inventory.HasPurchase(skuArray[index]); }

	public bool hasPurchases()
	{
		bool result = false;

		// Result is true if any SKU in skuArray has a purchase in the cached inventory.
		for (int i = 0; i < skuArray.Length; ++i)
		{
			if (_inventory.HasPurchase(skuArray[i]))
			{
				result |= true;
			}
		}

		return result;
	}

	/************************************* 
	 * event callback method. 
	*************************************/

	private void billingSupportedEvent()
	{
		// isInitializeIAB reports true from here on.
		_isInitialized = true;

		if (checkingInventoryFirst)
		{
			queryInventory();
		}
	}

	private void billingNotSupportedEvent(string error)
	{
	}

	private void queryInventorySucceededEvent(Inventory inventory)
	{
		if (inventory != null)
		{
			_label = inventory.ToString();
			_inventory = inventory;

			if (hasPurchases())
			{
				// Signals the game with 6 when any listed SKU is owned and with -1 otherwise.
				gm.updateUi(6);
			}
			else
			{
				gm.updateUi(-1);
			}
		}
	}

	private void queryInventoryFailedEvent(string error)
	{
		_label = error;
	}

	private void purchaseSucceededEvent(Purchase purchase)
	{
		_label = "PURCHASED:" + purchase.ToString();

		int productIndex = -1;
		// Finds the bought SKU's index in skuArray; a SKU not in the list leaves -1, which is
		// passed on unchanged.
		for (int i = 0; i < skuArray.Length; ++i)
		{
			if (purchase.Sku.Equals(skuArray[i]))
			{
				productIndex = i;
				break;
			}
		}

		gm.updateUi(productIndex);
	}

	private void purchaseFailedEvent(int errorCode, string errorMessage)
	{
		_label = "Purchase Failed: " + errorMessage;
	}

	private void consumePurchaseSucceededEvent(Purchase purchase)
	{
		_label = "CONSUMED: " + purchase.ToString();
	}

	private void consumePurchaseFailedEvent(string error)
	{
		_label = "Consume Failed: " + error;
	}
}
