/*
 * Runs an in-app store popup on OpenIAB. Start subscribes to the library's billing events and maps
 * each SKU to its Google and iOS ids, then InAppSetup initializes the library for the Google
 * store. When billing is reported supported, the inventory is queried and its titles and prices
 * fill the six item rows. Each BtnItem method marks a purchase as pending and starts it; the
 * success handler then grants no-ads status or gems and saves them to ObscuredPrefs. Sifirla
 * detaches every handler and runs from OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using OnePF;
using CodeStage.AntiCheat.ObscuredTypes;

public class StorePop : MonoBehaviour
{
#region Private Vars

	/// <summary>
	/// Becomes true only when billingSupportedEvent fires.
	/// </summary>
	private bool _isInitialized = false;
	private bool Bekliyorum;
	/// <summary>
	/// Set by each BtnItem method and cleared by both purchase handlers; while it is false,
	/// purchaseSucceededEvent only logs and grants nothing.
	/// </summary>
	private bool SatinAliyorum;
	private bool GeriDon;
	private OnePF.Inventory _inventory;
	private Color Renk;
	
	/// <summary>
	/// Every mapping, query, purchase and SKU comparison in this class uses these values.
	/// </summary>
	private string QuestSKU1="reklam_kaldir"; 
	private string QuestSKU2="gem_50";
	private string QuestSKU3="gem_100";
	private string QuestSKU4="gem_500";
	private string QuestSKU5="gem_1000";
	private string QuestSKU6="gem_2000";
	private string QuestSKU7="android.test.purchased";
	 
	private string _label = string.Empty;
	
	public string BackScreen = string.Empty;
#endregion





    /// <summary>
    /// Removes the same eight handlers Start adds; keep both lists in step so no handler of a
    /// destroyed popup stays attached.
    /// </summary>
    public void Sifirla()
    {
		Debug.Log("Sifirla çalıştı");
		
 
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	
	void OnDestroy()
	{
		Sifirla();
	}

    // Use this for initialization
    void Start()
    {		
		 Debug.Log("Store pop start eventi çalıştı");
				
		// A no-ads purchase saved in an earlier session shows the NoadsKilit child as soon as the
		// popup starts.
		if(ObscuredPrefs.GetBool("ReklamKaldir")==true)
		{
			transform.FindChild("NoadsKilit").gameObject.SetActive(true);
		}


		// Handlers are attached before InAppSetup calls OpenIAB.init, so the billing-supported
		// callback that starts the inventory query has a listener.
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		
		
		// OpenIAB.mapSku for your SKUs
		OpenIAB.mapSku(QuestSKU1, OpenIAB_Android.STORE_GOOGLE, "reklam_kaldir");
		OpenIAB.mapSku(QuestSKU2, OpenIAB_Android.STORE_GOOGLE, "gem_50");
		OpenIAB.mapSku(QuestSKU3, OpenIAB_Android.STORE_GOOGLE, "gem_100");
		OpenIAB.mapSku(QuestSKU4, OpenIAB_Android.STORE_GOOGLE, "gem_500");
		OpenIAB.mapSku(QuestSKU5, OpenIAB_Android.STORE_GOOGLE, "gem_1000");
		OpenIAB.mapSku(QuestSKU6, OpenIAB_Android.STORE_GOOGLE, "gem_2000");
		OpenIAB.mapSku(QuestSKU7, OpenIAB_Android.STORE_GOOGLE, "android.test.purchased");

		// Only six SKUs get iOS ids; QuestSKU7 is mapped for the Google store alone.
		OpenIAB.mapSku(QuestSKU1, OpenIAB_iOS.STORE, "com.ng.happywheels.reklam_kaldir");
		OpenIAB.mapSku(QuestSKU2, OpenIAB_iOS.STORE, "com.ng.happywheels.gem_50");
		OpenIAB.mapSku(QuestSKU3, OpenIAB_iOS.STORE, "com.ng.happywheels.gem_100");
		OpenIAB.mapSku(QuestSKU4, OpenIAB_iOS.STORE, "com.ng.happywheels.gem_500");
		OpenIAB.mapSku(QuestSKU5, OpenIAB_iOS.STORE, "com.ng.happywheels.gem_1000");
		OpenIAB.mapSku(QuestSKU6, OpenIAB_iOS.STORE, "com.ng.happywheels.gem_2000");


		Debug.Log("14333");

		InAppSetup();

			
	}
	


    // Update is called once per frame
    void Update()
    { 
    }
	
	
	
/// <summary>
/// Sets the pending flag before purchaseProduct so purchaseSucceededEvent accepts the result, then
/// logs an analytics event named after the button; BtnItem2 to BtnItem6 repeat this for their own
/// SKUs.
/// </summary>
public void BtnItem1()
{
	SatinAliyorum = true;
	OpenIAB.purchaseProduct(QuestSKU1);
	
	SharedCls.googleAnalytics.LogEvent("FreeGem","BtnItem1",""+SharedCls.UEmail,1);
}
public void BtnItem2()
{
	SatinAliyorum = true;
	OpenIAB.purchaseProduct(QuestSKU2);
	
	SharedCls.googleAnalytics.LogEvent("FreeGem","BtnItem2",""+SharedCls.UEmail,1);
}
public void BtnItem3()
{
	SatinAliyorum = true;
	OpenIAB.purchaseProduct(QuestSKU3);
	
	SharedCls.googleAnalytics.LogEvent("FreeGem","BtnItem3",""+SharedCls.UEmail,1);
}
public void BtnItem4()
{
	SatinAliyorum = true;
	OpenIAB.purchaseProduct(QuestSKU4);
	
	SharedCls.googleAnalytics.LogEvent("FreeGem","BtnItem4",""+SharedCls.UEmail,1);
}
public void BtnItem5()
{
	SatinAliyorum = true;
	OpenIAB.purchaseProduct(QuestSKU5);
	
	SharedCls.googleAnalytics.LogEvent("FreeGem","BtnItem5",""+SharedCls.UEmail,1);
}
public void BtnItem6()
{
	SatinAliyorum = true;
	OpenIAB.purchaseProduct(QuestSKU6);
	
	SharedCls.googleAnalytics.LogEvent("FreeGem","BtnItem6",""+SharedCls.UEmail,1);
}		
	
	
	
	void InAppSetup()
	{
	
	
		
  		string base64EncodedPublicKey = string.Empty;
		base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		

	// Limits preferred and available stores to Google, checks inventory on init, and allows 20000
	// ms for the inventory check and 10000 ms for store discovery; the outcome arrives through
	// billingSupportedEvent or billingNotSupportedEvent.
	var options = new Options();
		options.checkInventoryTimeoutMs = 20000;
		options.discoveryTimeoutMs = 10000;
		options.checkInventory = true;
		options.verifyMode = OptionsVerifyMode.VERIFY_SKIP;
		options.prefferedStoreNames = new string[] { OpenIAB_Android.STORE_GOOGLE };
		options.availableStoreNames = new string[] { OpenIAB_Android.STORE_GOOGLE };
		options.storeKeys = new Dictionary<string, string>{{OpenIAB_Android.STORE_GOOGLE, base64EncodedPublicKey}};
	options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;

		OpenIAB.init (options); 

	}
	
	
	
	private void billingSupportedEvent()
	{
		_isInitialized = true;		
		Debug.Log("billingSupportedEvent");
		// All seven SKUs are queried, but queryInventorySucceededEvent displays only the first
		// six.
		OpenIAB.queryInventory(new string[]{QuestSKU1,QuestSKU2,QuestSKU3,QuestSKU4,QuestSKU5,QuestSKU6,QuestSKU7});
	}
	private void billingNotSupportedEvent(string error)
	{
		
		Debug.Log("billingNotSupportedEvent: " + error);
	}
	private void queryInventorySucceededEvent(Inventory inventory)
	{
		Debug.Log("queryInventorySucceededEvent: " + inventory);
		if(inventory!=null)
		{
			_label = inventory.ToString();
			_inventory = inventory;
			
			// Row ItemN under LstVw/Content shows QuestSKU N: GemTxt gets the SKU title and
			// BtnBuy/Txt its price.
			transform.FindChild("LstVw").FindChild("Content").FindChild("Item1").FindChild("GemTxt").GetComponent<Text>().text=_inventory.GetSkuDetails(QuestSKU1).Title;
			transform.FindChild("LstVw").FindChild("Content").FindChild("Item1").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().text=_inventory.GetSkuDetails(QuestSKU1).Price;
			transform.FindChild("LstVw").FindChild("Content").FindChild("Item2").FindChild("GemTxt").GetComponent<Text>().text=_inventory.GetSkuDetails(QuestSKU2).Title;
			transform.FindChild("LstVw").FindChild("Content").FindChild("Item2").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().text=_inventory.GetSkuDetails(QuestSKU2).Price;
			transform.FindChild("LstVw").FindChild("Content").FindChild("Item3").FindChild("GemTxt").GetComponent<Text>().text=_inventory.GetSkuDetails(QuestSKU3).Title;
			transform.FindChild("LstVw").FindChild("Content").FindChild("Item3").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().text=_inventory.GetSkuDetails(QuestSKU3).Price;
			transform.FindChild("LstVw").FindChild("Content").FindChild("Item4").FindChild("GemTxt").GetComponent<Text>().text=_inventory.GetSkuDetails(QuestSKU4).Title;
			transform.FindChild("LstVw").FindChild("Content").FindChild("Item4").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().text=_inventory.GetSkuDetails(QuestSKU4).Price;	
			transform.FindChild("LstVw").FindChild("Content").FindChild("Item5").FindChild("GemTxt").GetComponent<Text>().text=_inventory.GetSkuDetails(QuestSKU5).Title;
			transform.FindChild("LstVw").FindChild("Content").FindChild("Item5").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().text=_inventory.GetSkuDetails(QuestSKU5).Price;
			transform.FindChild("LstVw").FindChild("Content").FindChild("Item6").FindChild("GemTxt").GetComponent<Text>().text=_inventory.GetSkuDetails(QuestSKU6).Title;
			transform.FindChild("LstVw").FindChild("Content").FindChild("Item6").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().text=_inventory.GetSkuDetails(QuestSKU6).Price;

		}
	}
	private void queryInventoryFailedEvent(string error)
	{
		Debug.Log("queryInventoryFailedEvent: " + error);
		_label = error;
	}
	private void purchaseSucceededEvent(Purchase purchase)
	{
		Debug.Log("purchaseSucceededEvent: " + purchase);
		// A callback with no pending button press is ignored, and the flag is cleared at once so a
		// repeated callback does not credit twice.
		if(!SatinAliyorum) return;
		SatinAliyorum = false;
		
		_label = "PURCHASED:" + purchase.ToString();
		int TmpGem=0;
		
	
		
		// The no-ads SKU is not consumed, writes the flag only if it is not yet set, and leaves
		// TmpGem at 0.
		if(purchase.Sku==QuestSKU1)		
		{
			
			if(ObscuredPrefs.GetBool("ReklamKaldir")==false)
			{
				ObscuredPrefs.SetBool("ReklamKaldir",true);
				GameObject.Find("NAds").GetComponent<NAds>().RemoveAds=true;
			}
			
		}
		else
		if(purchase.Sku==QuestSKU2)
		{
			// Gem SKUs are consumed so they can be bought again; the consume handlers only log the
			// result.
			TmpGem=50;
			OpenIAB.consumeProduct(purchase);
		}
		else
		if(purchase.Sku==QuestSKU3)
		{
			TmpGem=100;
			OpenIAB.consumeProduct(purchase);
		}
		else
		if(purchase.Sku==QuestSKU4)
		{			
			TmpGem=500;
			// The 500 and 1000 packs also turn ads off, writing the flag and the NAds component on
			// every such purchase.
			ObscuredPrefs.SetBool("ReklamKaldir",true);
			GameObject.Find("NAds").GetComponent<NAds>().RemoveAds=true;
			OpenIAB.consumeProduct(purchase);
		}
		else
		if(purchase.Sku==QuestSKU5)
		{
			TmpGem=1000;
			ObscuredPrefs.SetBool("ReklamKaldir",true);
			GameObject.Find("NAds").GetComponent<NAds>().RemoveAds=true;
			OpenIAB.consumeProduct(purchase);
		}
		else
		if(purchase.Sku==QuestSKU6)
		{
			TmpGem=2000;
			OpenIAB.consumeProduct(purchase);
		}
		else
		if(purchase.Sku==QuestSKU7)
		{
			// The last SKU in the list credits 1000 gems.
			TmpGem=1000;
			OpenIAB.consumeProduct(purchase);
		}
		
		
		
		// Example: Gem 120 and a gem_100 purchase give Gem 220 and raise GemGain by 100; a no-ads
		// or unmatched SKU adds 0 but still rewrites both prefs.
		SharedCls.Gem=SharedCls.Gem+TmpGem;
		
		ObscuredPrefs.SetInt("GemGain",ObscuredPrefs.GetInt("GemGain")+TmpGem);
		ObscuredPrefs.SetInt("Gem",SharedCls.Gem);
	}
	private void purchaseFailedEvent(int errorCode, string errorMessage)
	{
		Debug.Log("purchaseFailedEvent: " + errorMessage);
		// A later success callback is not credited until a button is pressed again.
		SatinAliyorum = false;
		
		_label = "Purchase Failed: " + errorMessage;
	}
	private void consumePurchaseSucceededEvent(Purchase purchase)
	{
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
		_label = "CONSUMED: " + purchase.ToString();
	}
	private void consumePurchaseFailedEvent(string error)
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
		_label = "Consume Failed: " + error;
	}
}
