/*
 * Runs the gem store screen: it sells gem packs through OpenIAB in-app billing and grants free
 * gems for a rewarded ad, social page visits, a Facebook login and Facebook invites. Start maps
 * the logical SKUs to store product ids, subscribes to billing and Facebook events and calls
 * InAppSetup. When billing reports support, billingSupportedEvent sets the flag that lets BtnGel
 * open the store and queries the inventory, whose prices then replace the buy button labels. Each
 * reward adds to SharedCls.Gem, saves it to ObscuredPrefs and refreshes the GemBar text from the
 * saved value; all but the invite bonus also add to the GemGain counter. The StoreGrp object
 * survives scene loads, and Awake keeps a single copy.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using OnePF;

public class Store: MonoBehaviour {
	
	/// <summary>
	/// _label receives the latest billing status text from the event handlers. QuestSKU1 to
	/// QuestSKU6 are logical SKUs that Start maps to per-store product ids. QuestSKU7 is Google
	/// Play's reserved test product id, and only the Google store gets a mapping for it.
	/// </summary>
	string _label = string.Empty,
	QuestSKU1 = "gem_10",
	QuestSKU2 = "gem_50",
	QuestSKU3 = "gem_100",
	QuestSKU4 = "gem_500",
	QuestSKU5 = "gem_1000",
	QuestSKU6 = "gem_2000",
	QuestSKU7 = "android.test.purchased";
	/// <summary>
	/// Bekliyorum is set by BtnFbLogin and must be true for FbEvent to grant the login reward.
	/// SatinAliyorum is set by the BtnItem methods and cleared by the purchase handlers. GeriDon
	/// makes BtnGeri step back from the free list rather than close the store.
	/// </summary>
	bool
	_isInitialized,

	Bekliyorum,
	SatinAliyorum,
	GeriDon;
	
	/// <summary>
	/// Holds the last inventory from a successful query. It is read only while that query's price
	/// labels are being filled.
	/// </summary>
	Inventory _inventory;

	public string BackScreen = string.Empty;

	/// <summary>
	/// Working copy of the invite button text colour; BtnGetFree changes its alpha and writes it
	/// back.
	/// </summary>
	Color Renk;
	/// <summary>
	/// Handle of the pending BgKapat coroutine, so BtnFace can stop it before showing the backdrop
	/// again.
	/// </summary>
	Coroutine BgKapatCo;
	/// <summary>
	/// Keeps one StoreGrp across scene loads. The first instance is stored in SharedCls.Store and
	/// kept with DontDestroyOnLoad. A later scene brings its own StoreGrp, so the kept one is
	/// briefly renamed. That way GameObject.Find("StoreGrp") returns the new duplicate, which is
	/// destroyed, and the old name is then restored.
	/// </summary>
	void Awake() {
		if (SharedCls.Store == null) {
			SharedCls.Store = GameObject.Find("StoreGrp");
			DontDestroyOnLoad(GameObject.Find("StoreGrp"));
		} else {
			// Without this rename, Find could return the persistent object and destroy it instead
			// of the duplicate.
			SharedCls.Store.gameObject.name = "StoreIlk";
			Destroy(GameObject.Find("StoreGrp").gameObject);
			SharedCls.Store.gameObject.name = "StoreGrp";
		}
	}
	void Start() {
		// Loads the saved invite count before FbInviteAnim reads it to pay out and draw the
		// progress bar.
		SharedCls.InviteCount = PlayerPrefs.GetInt("InviteCount");
		StartCoroutine(FbInviteAnim());

		// Handlers are attached before InAppSetup calls OpenIAB.init, so the billingSupportedEvent
		// raised by init reaches this object.
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		
		// The same logical SKU maps to a Google id and an iOS id. Purchases and inventory queries
		// use the logical name, and OpenIAB resolves the id for the active store.
		OpenIAB.mapSku(QuestSKU1, OpenIAB_Android.STORE_GOOGLE, "gem_10");
		OpenIAB.mapSku(QuestSKU2, OpenIAB_Android.STORE_GOOGLE, "gem_50");
		OpenIAB.mapSku(QuestSKU3, OpenIAB_Android.STORE_GOOGLE, "gem_100");
		OpenIAB.mapSku(QuestSKU4, OpenIAB_Android.STORE_GOOGLE, "gem_500");
		OpenIAB.mapSku(QuestSKU5, OpenIAB_Android.STORE_GOOGLE, "gem_1000");
		OpenIAB.mapSku(QuestSKU6, OpenIAB_Android.STORE_GOOGLE, "gem_2000");
		OpenIAB.mapSku(QuestSKU7, OpenIAB_Android.STORE_GOOGLE, "android.test.purchased");
		
		OpenIAB.mapSku(QuestSKU1, OpenIAB_iOS.STORE, "com.ng.happywheels.gem_10");
		OpenIAB.mapSku(QuestSKU2, OpenIAB_iOS.STORE, "com.ng.happywheels.gem_50");
		OpenIAB.mapSku(QuestSKU3, OpenIAB_iOS.STORE, "com.ng.happywheels.gem_100");
		OpenIAB.mapSku(QuestSKU4, OpenIAB_iOS.STORE, "com.ng.happywheels.gem_500");
		OpenIAB.mapSku(QuestSKU5, OpenIAB_iOS.STORE, "com.ng.happywheels.gem_1000");
		OpenIAB.mapSku(QuestSKU6, OpenIAB_iOS.STORE, "com.ng.happywheels.gem_2000");
		
		
		InAppSetup(); 
		SharedCls.FaceEvent += FbEvent;
		SharedCls.FaceInviteEvent += FbInviteEvent;
		
		SetLang();
		
		// Each free-gem reward sets a PlayerPrefs flag to 1 once it is claimed. On later runs,
		// these checks remove the matching buttons so a reward can't be claimed twice.
		if (PlayerPrefs.GetInt("BtnJeopardy") == 1) {
			Destroy(GameObject.Find("StoreGrp").transform.FindChild("Store").FindChild("LstVw2").FindChild("Content").FindChild("Jeopardy").gameObject);
		}
		if (PlayerPrefs.GetInt("BtnFace") == 1) {
			Destroy(GameObject.Find("StoreGrp").transform.FindChild("Store").FindChild("LstVw2").FindChild("Content").FindChild("Facebook").gameObject);
		}
		if (PlayerPrefs.GetInt("BtnTwitter") == 1) {
			Destroy(GameObject.Find("StoreGrp").transform.FindChild("Store").FindChild("LstVw2").FindChild("Content").FindChild("Twitter").gameObject);
		}
		if (PlayerPrefs.GetInt("BtnYoutube") == 1) {
			Destroy(GameObject.Find("StoreGrp").transform.FindChild("Store").FindChild("LstVw2").FindChild("Content").FindChild("Youtube").gameObject);
		}
		if (PlayerPrefs.GetInt("BtnFbLogin") == 1) {
			Destroy(GameObject.Find("StoreGrp").transform.FindChild("Store").FindChild("LstVw2").FindChild("Content").FindChild("FbLogin").gameObject);
		}
		GameObject.Find("StoreGrp").transform.FindChild("PopUpList").transform.FindChild("Ico Kol").GetComponent<Animator>().Play("Kol2");
		
		
		StartCoroutine(FbInviteAnim());
	}
	/// <summary>
	/// The OpenIAB and SharedCls events are static, so the handlers are detached here. Otherwise a
	/// destroyed store would still be called.
	/// </summary>
	void OnDestroy() {
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
		SharedCls.FaceEvent -= FbEvent;
		SharedCls.FaceInviteEvent -= FbInviteEvent;
	}
	
	/// <summary>
	/// Handles Facebook status strings raised through SharedCls.FaceEvent. Only "Login" is acted
	/// on, and only after BtnFbLogin has set Bekliyorum, so a login started elsewhere grants
	/// nothing. The reward is 2 gems; the FbLogin button is removed and flagged, as the other
	/// one-time rewards are.
	/// </summary>
	void FbEvent(string pStr) {
		if (pStr == "Login") {
			if (Bekliyorum) {
				// LangStr[52] is split at its first '?' into two lines, so that string must
				// contain a '?'. Without one, index [1] is out of range.
				GameObject.Find("StoreGrp").transform.FindChild("PopUpList").FindChild("Txt").GetComponent<Text>().text = string.Empty + SharedCls.LangStr[52].Split("?"[0])[0] + "\n" + SharedCls.LangStr[52].Split("?"[0])[1];
				GameObject.Find("StoreGrp").transform.FindChild("PopUpList").GetComponent<Animator>().Play("PopUpAnimasyon");
				GameObject.Find("StoreGrp").transform.FindChild("PopUpList").transform.FindChild("Ico Kol").GetComponent<Animator>().Play("Kol2");
				GameObject.Find("StoreGrp").transform.FindChild("PopUpBg").gameObject.SetActive(true);
				SharedCls.Gem += 2;
				ObscuredPrefs.SetInt("GemGain", ObscuredPrefs.GetInt("GemGain") + 2);
				ObscuredPrefs.SetInt("Gem", SharedCls.Gem);
				GameObject.Find("GamePack").transform.FindChild("Top").FindChild("GemBar").FindChild("Txt").GetComponent<Text>().text = string.Empty + ObscuredPrefs.GetInt("Gem");
				Destroy(GameObject.Find("StoreGrp").transform.FindChild("Store").FindChild("LstVw2").FindChild("Content").FindChild("FbLogin").gameObject);
				PlayerPrefs.SetInt("BtnFbLogin", 1);
			}
		}
	}
	
	/// <summary>
	/// Shows a Unity Ads rewarded video only if the zone is ready; otherwise the tap does nothing
	/// apart from the analytics event. Only a Finished result grants 1 gem and the popup. Failed
	/// and Skipped give nothing, and this reward is not one-time, so the button stays.
	/// </summary>
	public void BtnVideo() {
		SharedCls.googleAnalytics.LogEvent("FreeGem", "BtnVideo", string.Empty + SharedCls.UEmail, 1L);
		if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideoZone")) {
			UnityEngine.Advertisements.Advertisement.Show("rewardedVideoZone", new UnityEngine.Advertisements.ShowOptions {
				resultCallback = result => {
					switch (result) {
					case UnityEngine.Advertisements.ShowResult.Failed:
						break;
					case UnityEngine.Advertisements.ShowResult.Skipped:
						break;
					case UnityEngine.Advertisements.ShowResult.Finished:
						SharedCls.Gem += 1;
						ObscuredPrefs.SetInt("GemGain", ObscuredPrefs.GetInt("GemGain") + 1);
						ObscuredPrefs.SetInt("Gem", SharedCls.Gem);
						GameObject.Find("StoreGrp").transform.FindChild("PopUpList").FindChild("Txt").GetComponent<Text>().text = string.Empty + SharedCls.LangStr[51].Split("?"[0])[0] + "\n" + SharedCls.LangStr[51].Split("?"[0])[1];
						GameObject.Find("StoreGrp").transform.FindChild("PopUpList").GetComponent<Animator>().Play("PopUpAnimasyon");
						GameObject.Find("StoreGrp").transform.FindChild("PopUpList").transform.FindChild("Ico Kol").GetComponent<Animator>().Play("Kol2");
						GameObject.Find("StoreGrp").transform.FindChild("PopUpBg").gameObject.SetActive(true);
						GameObject.Find("GamePack").transform.FindChild("Top").FindChild("GemBar").FindChild("Txt").GetComponent<Text>().text = string.Empty + ObscuredPrefs.GetInt("Gem");
						break;
					}
				}
			});
			
		}
	}
	
	
	/// <summary>
	/// Opens the listing, then grants 10 gems at once, with no check that anything was done there.
	/// The button is removed and BtnJeopardy is flagged, so Start removes the button again on later
	/// runs.
	/// </summary>
	public void BtnJeopardy() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.jeopardy");
		GameObject.Find("StoreGrp").transform.FindChild("PopUpList").FindChild("Txt").GetComponent<Text>().text = string.Empty + SharedCls.LangStr[52].Split("?"[0])[0] + "\n" + SharedCls.LangStr[52].Split("?"[0])[1];
		GameObject.Find("StoreGrp").transform.FindChild("PopUpList").GetComponent<Animator>().Play("PopUpAnimasyon");
		GameObject.Find("StoreGrp").transform.FindChild("PopUpList").transform.FindChild("Ico Kol").GetComponent<Animator>().Play("Kol2");
		GameObject.Find("StoreGrp").transform.FindChild("PopUpBg").gameObject.SetActive(true);
		SharedCls.Gem += 10;
		ObscuredPrefs.SetInt("GemGain", ObscuredPrefs.GetInt("GemGain") + 10);
		ObscuredPrefs.SetInt("Gem", SharedCls.Gem);
		GameObject.Find("GamePack").transform.FindChild("Top").FindChild("GemBar").FindChild("Txt").GetComponent<Text>().text = string.Empty + ObscuredPrefs.GetInt("Gem");
		Destroy(GameObject.Find("StoreGrp").transform.FindChild("Store").FindChild("LstVw2").FindChild("Content").FindChild("Jeopardy").gameObject);
		PlayerPrefs.SetInt("BtnJeopardy", 1);
	}
	
	/// <summary>
	/// Same one-time pattern as BtnTwitter and BtnYoutube: log, open the page, show the popup, add
	/// 2 gems, remove the button and set its PlayerPrefs flag. This one sets the "BtnFace" flag,
	/// which Start checks for the Facebook button.
	/// </summary>
	public void BtnFacebook() {
		SharedCls.googleAnalytics.LogEvent("FreeGem", "BtnFacebookLike", string.Empty + SharedCls.UEmail, 1L);
		Application.OpenURL("https://www.facebook.com/examplestudio/?fref=ts");
		GameObject.Find("StoreGrp").transform.FindChild("PopUpList").FindChild("Txt").GetComponent<Text>().text = string.Empty + SharedCls.LangStr[52].Split("?"[0])[0] + "\n" + SharedCls.LangStr[52].Split("?"[0])[1];
		GameObject.Find("StoreGrp").transform.FindChild("PopUpList").GetComponent<Animator>().Play("PopUpAnimasyon");
		GameObject.Find("StoreGrp").transform.FindChild("PopUpList").transform.FindChild("Ico Kol").GetComponent<Animator>().Play("Kol2");
		GameObject.Find("StoreGrp").transform.FindChild("PopUpBg").gameObject.SetActive(true);
		SharedCls.Gem += 2;
		ObscuredPrefs.SetInt("GemGain", ObscuredPrefs.GetInt("GemGain") + 2);
		ObscuredPrefs.SetInt("Gem", SharedCls.Gem);
		GameObject.Find("GamePack").transform.FindChild("Top").FindChild("GemBar").FindChild("Txt").GetComponent<Text>().text = string.Empty + ObscuredPrefs.GetInt("Gem");
		Destroy(GameObject.Find("StoreGrp").transform.FindChild("Store").FindChild("LstVw2").FindChild("Content").FindChild("Facebook").gameObject);
		PlayerPrefs.SetInt("BtnFace", 1);
	}
	public void BtnTwitter() {
		SharedCls.googleAnalytics.LogEvent("FreeGem", "BtnTwitter", string.Empty + SharedCls.UEmail, 1L);
		Application.OpenURL("https://twitter.com/examplestudio");
		GameObject.Find("StoreGrp").transform.FindChild("PopUpList").FindChild("Txt").GetComponent<Text>().text = string.Empty + SharedCls.LangStr[52].Split("?"[0])[0] + "\n" + SharedCls.LangStr[52].Split("?"[0])[1];
		GameObject.Find("StoreGrp").transform.FindChild("PopUpList").GetComponent<Animator>().Play("PopUpAnimasyon");
		GameObject.Find("StoreGrp").transform.FindChild("PopUpList").transform.FindChild("Ico Kol").GetComponent<Animator>().Play("Kol2");
		GameObject.Find("StoreGrp").transform.FindChild("PopUpBg").gameObject.SetActive(true);
		SharedCls.Gem += 2;
		ObscuredPrefs.SetInt("GemGain", ObscuredPrefs.GetInt("GemGain") + 2);
		ObscuredPrefs.SetInt("Gem", SharedCls.Gem);
		GameObject.Find("GamePack").transform.FindChild("Top").FindChild("GemBar").FindChild("Txt").GetComponent<Text>().text = string.Empty + ObscuredPrefs.GetInt("Gem");
		Destroy(GameObject.Find("StoreGrp").transform.FindChild("Store").FindChild("LstVw2").FindChild("Content").FindChild("Twitter").gameObject);
		PlayerPrefs.SetInt("BtnTwitter", 1);
	}	
	public void BtnYoutube() {
		SharedCls.googleAnalytics.LogEvent("FreeGem", "BtnYoutube", string.Empty + SharedCls.UEmail, 1L);
		Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
		GameObject.Find("StoreGrp").transform.FindChild("PopUpList").FindChild("Txt").GetComponent<Text>().text = string.Empty + SharedCls.LangStr[52].Split("?"[0])[0] + "\n" + SharedCls.LangStr[52].Split("?"[0])[1];
		GameObject.Find("StoreGrp").transform.FindChild("PopUpList").GetComponent<Animator>().Play("PopUpAnimasyon");
		GameObject.Find("StoreGrp").transform.FindChild("PopUpList").transform.FindChild("Ico Kol").GetComponent<Animator>().Play("Kol2");
		GameObject.Find("StoreGrp").transform.FindChild("PopUpBg").gameObject.SetActive(true);
		SharedCls.Gem += 2;
		ObscuredPrefs.SetInt("GemGain", ObscuredPrefs.GetInt("GemGain") + 2);
		ObscuredPrefs.SetInt("Gem", SharedCls.Gem);
		GameObject.Find("GamePack").transform.FindChild("Top").FindChild("GemBar").FindChild("Txt").GetComponent<Text>().text = string.Empty + ObscuredPrefs.GetInt("Gem");
		Destroy(GameObject.Find("StoreGrp").transform.FindChild("Store").FindChild("LstVw2").FindChild("Content").FindChild("Youtube").gameObject);
		PlayerPrefs.SetInt("BtnYoutube", 1);
	}
	/// <summary>
	/// Sets Bekliyorum and starts a login only when not already logged in. If the user is logged in
	/// already, no login starts here, so nothing here raises the "Login" event that FbEvent
	/// rewards. When the SDK isn't initialized yet, it initializes and then asks for a login
	/// through SharedCls.
	/// </summary>
	public void BtnFbLogin() {
		SharedCls.googleAnalytics.LogEvent("FreeGem", "BtnFacebookLogin", string.Empty + SharedCls.UEmail, 1L);
		Bekliyorum = true;
		if (!Facebook.Unity.FB.IsLoggedIn) {
			if (Facebook.Unity.FB.IsInitialized == true) {
				SharedCls.FBLogin();
			} else {
				SharedCls.FaceInit();
				SharedCls.CallFBLogin();
			}
		}
	}
	
	
	/// <summary>
	/// Opens the friend selector. Gems are granted later, in FbInviteAnim, when SharedCls raises
	/// the "Davet" invite event.
	/// </summary>
	public void BtnFbInvite() {
		SharedCls.googleAnalytics.LogEvent("FreeGem", "BtnFacebookInvite", string.Empty + SharedCls.UEmail, 1L);
		SharedCls.CallAppRequestAsFriendSelector();

	}
	
	void FbInviteEvent(string pStr) {
		if (pStr == "Davet") {
			StartCoroutine(FbInviteAnim());
		}
	}
	/// <summary>
	/// Pays out and draws invite progress after a 0.1 s wait. Each full 10 invites gives 10 gems
	/// and leaves the remainder as the saved count. For example, a count of 23 gives Eklenecek 2,
	/// adds 20 gems and saves 3. The bar's x scale then starts at 0 and grows by 0.1 per invite,
	/// one step every 0.05 s, so 3 invites reach 0.3.
	/// </summary>
	IEnumerator FbInviteAnim() {
		yield return new WaitForSeconds(0.1f);
		
		if (SharedCls.InviteCount >= 10) {
			int Eklenecek = Mathf.FloorToInt(SharedCls.InviteCount / 10);
			SharedCls.Gem += Eklenecek * 10;
			SharedCls.InviteCount %= 10;
			PlayerPrefs.SetInt("InviteCount", SharedCls.InviteCount);
			ObscuredPrefs.SetInt("Gem", SharedCls.Gem);
			GameObject.Find("GamePack").transform.FindChild("Top").FindChild("GemBar").FindChild("Txt").GetComponent<Text>().text = string.Empty + ObscuredPrefs.GetInt("Gem");
		}	
		// Only x changes, so the bar fills horizontally from empty.
		Vector3 scale = new Vector3(0, 1, 1);
		GameObject bar = GameObject.Find("StoreGrp").transform.FindChild("Store").FindChild("LstVw2").FindChild("Content").FindChild("FbDavet").FindChild("Ico (2)").gameObject;			
		float Kalan = 0;
		if (SharedCls.InviteCount > 0) {
			
			for (int i = 0; i < SharedCls.InviteCount; i++) {
				
				
				scale.x += 0.1f;
				bar.transform.localScale = scale;
				Kalan = SharedCls.InviteCount % 10;
				if (Kalan == 0) {
					scale.x = 0;
					bar.transform.localScale = scale;
				}
				
				yield return new WaitForSeconds(0.05f);
				
			}
		}
		yield return new WaitForSeconds(0.001f);
	}
	
	/// <summary>
	/// Switches the list to the free-gem page and sets GeriDon, so the next BtnGeri returns to the
	/// paid page instead of closing. When Facebook is logged in, the invite button is made
	/// clickable and its text alpha is set to 1.
	/// </summary>
	public void BtnGetFree() {
		GameObject.Find("StoreGrp").transform.FindChild("Store").GetComponent<Animator>().Play("StoreUcretsize");
		GeriDon = true;
		if (Facebook.Unity.FB.IsLoggedIn) {
			Renk = GameObject.Find("StoreGrp").transform.FindChild("Store").FindChild("LstVw2").FindChild("Content").FindChild("FbDavet").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().color;
			Renk.a = 1;
			GameObject.Find("StoreGrp").transform.FindChild("Store").FindChild("LstVw2").FindChild("Content").FindChild("FbDavet").FindChild("BtnBuy").GetComponent<Button>().interactable = true;
			GameObject.Find("StoreGrp").transform.FindChild("Store").FindChild("LstVw2").FindChild("Content").FindChild("FbDavet").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().color = Renk;
		}
	}
	
	/// <summary>
	/// Plays the popup's closing animation while the backdrop stays active. BgSay then hides the
	/// backdrop 0.4 s later.
	/// </summary>
	public void FreeGemPopUpKapat() {
		GameObject.Find("StoreGrp").transform.FindChild("PopUpList").GetComponent<Animator>().Play("PopUpAnimasyon2");
		GameObject.Find("StoreGrp").transform.FindChild("PopUpList").transform.FindChild("Ico Kol").GetComponent<Animator>().Play("Kol2");
		GameObject.Find("StoreGrp").transform.FindChild("PopUpBg").gameObject.SetActive(true);
		StartCoroutine(BgSay());
	}
	void Update () {
	
	}
	
	/// <summary>
	/// Sets every buy button label to LangStr[38]. If the inventory query succeeds,
	/// queryInventorySucceededEvent replaces these labels with store prices.
	/// </summary>
	public void SetLang() {
		GameObject.Find("Store").transform.FindChild("LstVw").FindChild("Content").FindChild("Item1").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().text = string.Empty + SharedCls.LangStr[38];
		GameObject.Find("Store").transform.FindChild("LstVw").FindChild("Content").FindChild("Item2").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().text = string.Empty + SharedCls.LangStr[38];
		GameObject.Find("Store").transform.FindChild("LstVw").FindChild("Content").FindChild("Item3").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().text = string.Empty + SharedCls.LangStr[38];
		GameObject.Find("Store").transform.FindChild("LstVw").FindChild("Content").FindChild("Item4").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().text = string.Empty + SharedCls.LangStr[38];
		GameObject.Find("Store").transform.FindChild("LstVw").FindChild("Content").FindChild("Item5").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().text = string.Empty + SharedCls.LangStr[38];
		GameObject.Find("Store").transform.FindChild("LstVw").FindChild("Content").FindChild("Item6").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().text = string.Empty + SharedCls.LangStr[38];
		
	}
	/// <summary>
	/// Does nothing until billingSupportedEvent has set _isInitialized, so the store can't open
	/// where billing is unsupported. It enables this object's Animator, which BtnGeri disables on
	/// close, before playing "Store".
	/// </summary>
	public void BtnGel() {
		if (_isInitialized) {
			GameObject.Find("StoreGrp").transform.FindChild("PopUpList").transform.FindChild("Ico Kol").GetComponent<Animator>().Play("Kol2");	
			GetComponent<Animator>().enabled = true;
			GetComponent<Animator>().Play("Store");
		}
	}
	/// <summary>
	/// Two-level back button. From the free page (GeriDon set), it only slides back to the paid
	/// page. Otherwise it closes the store: the Animator is disabled, the panel is moved to x 5800,
	/// the game timer resumes in the WheelPlay scene, and the backdrop is hidden.
	/// </summary>
	public void BtnGeri() {
		
		if (GeriDon) {
			
			GameObject.Find("StoreGrp").transform.FindChild("Store").GetComponent<Animator>().Play("StoreUcretliye");
			GeriDon = false;
		} else {
			GameObject.Find("StoreGrp").transform.FindChild("Store").GetComponent<Animator>().Play("StoreUcretliye");
			GetComponent<Animator>().enabled = false;
			GetComponent<RectTransform>().localPosition = new Vector3(5800, 0, 0);
			if (Application.loadedLevelName == "WheelPlay") {
				GameObject.Find("GameCode").GetComponent<GameCode>().TimeB.PlayTime();
			}
			GameObject.Find("StoreGrp").transform.FindChild("PopUpBg").gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Sets SatinAliyorum before the purchase request; purchaseSucceededEvent ignores any success
	/// that arrives while it is false. BtnItem2 to BtnItem6 repeat this for QuestSKU2 to QuestSKU6.
	/// </summary>
	public void BtnItem1() {
		SatinAliyorum = true;
		OpenIAB.purchaseProduct(QuestSKU1);
		
		SharedCls.googleAnalytics.LogEvent("FreeGem", "BtnItem1", string.Empty + SharedCls.UEmail, 1L);
	}
	public void BtnItem2() {
		SatinAliyorum = true;
		OpenIAB.purchaseProduct(QuestSKU2);
		
		SharedCls.googleAnalytics.LogEvent("FreeGem", "BtnItem2", string.Empty + SharedCls.UEmail, 1L);
	}
	public void BtnItem3() {
		SatinAliyorum = true;
		OpenIAB.purchaseProduct(QuestSKU3);
		
		SharedCls.googleAnalytics.LogEvent("FreeGem", "BtnItem3", string.Empty + SharedCls.UEmail, 1L);
	}
	public void BtnItem4() {
		SatinAliyorum = true;
		OpenIAB.purchaseProduct(QuestSKU4);
		
		SharedCls.googleAnalytics.LogEvent("FreeGem", "BtnItem4", string.Empty + SharedCls.UEmail, 1L);
	}
	public void BtnItem5() {
		SatinAliyorum = true;
		OpenIAB.purchaseProduct(QuestSKU5);
		
		SharedCls.googleAnalytics.LogEvent("FreeGem", "BtnItem5", string.Empty + SharedCls.UEmail, 1L);
	}
	public void BtnItem6() {
		SatinAliyorum = true;
		OpenIAB.purchaseProduct(QuestSKU6);
		
		SharedCls.googleAnalytics.LogEvent("FreeGem", "BtnItem6", string.Empty + SharedCls.UEmail, 1L);
	}
	
	/// <summary>
	/// Initializes OpenIAB for the Google store only: Google is the sole preferred and available
	/// store, and its public key is passed. Inventory checks time out after 20 s and store
	/// discovery after 10 s. Store lookup first tries the app's installer, then the best fit.
	/// </summary>
	private void InAppSetup()
	{
		string GooglePublicKey = string.Empty;
		GooglePublicKey = string.Empty + "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		var options = new Options {
			checkInventoryTimeoutMs = 20000,
			discoveryTimeoutMs = 10000,
			checkInventory = true,
			verifyMode = OptionsVerifyMode.VERIFY_SKIP,
			prefferedStoreNames = new [] { OpenIAB_Android.STORE_GOOGLE },
			availableStoreNames = new [] { OpenIAB_Android.STORE_GOOGLE },
			storeKeys = new Dictionary<string, string> {{ OpenIAB_Android.STORE_GOOGLE, GooglePublicKey } },
			storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT
		};
		OpenIAB.init(options);
	}
	// BILLING EVENTS 
	private void billingSupportedEvent() {
		_isInitialized = true;
		Debug.Log("billingSupportedEvent");
		
		// Queries all seven logical SKUs, including the test one, so the inventory has details for
		// every price label.
		OpenIAB.queryInventory(new[] { QuestSKU1, QuestSKU2, QuestSKU3, QuestSKU4, QuestSKU5, QuestSKU6, QuestSKU7 });
	}

	private void billingNotSupportedEvent(string error) {
		Debug.Log("billingNotSupportedEvent: " + error);
	}
	
	/// <summary>
	/// A null inventory leaves the SetLang labels in place. Otherwise each of the six buy buttons
	/// shows the Price of its SKU. The buttons are found relative to this object's own transform.
	/// </summary>
	private void queryInventorySucceededEvent(Inventory inventory) {
		Debug.Log("queryInventorySucceededEvent: " + inventory);
		if (inventory != null) {
			_label = inventory.ToString();
			_inventory = inventory;
			transform.FindChild("LstVw").FindChild("Content").FindChild("Item1").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().text = _inventory.GetSkuDetails(QuestSKU1).Price;
			transform.FindChild("LstVw").FindChild("Content").FindChild("Item2").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().text = _inventory.GetSkuDetails(QuestSKU2).Price;
			transform.FindChild("LstVw").FindChild("Content").FindChild("Item3").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().text = _inventory.GetSkuDetails(QuestSKU3).Price;
			transform.FindChild("LstVw").FindChild("Content").FindChild("Item4").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().text = _inventory.GetSkuDetails(QuestSKU4).Price;
			transform.FindChild("LstVw").FindChild("Content").FindChild("Item5").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().text = _inventory.GetSkuDetails(QuestSKU5).Price;
			transform.FindChild("LstVw").FindChild("Content").FindChild("Item6").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().text = _inventory.GetSkuDetails(QuestSKU6).Price;
		}
	}
	
	private void queryInventoryFailedEvent(string error) {
		Debug.Log("queryInventoryFailedEvent: " + error);
		_label = error;
	}

	/// <summary>
	/// Grants gems only for a purchase started by a BtnItem method, and clears the flag so a
	/// repeated event pays once. The SKU sets the amount: 10, 50, 100, 500, 1000 or 2000 for packs
	/// one to six, and 1000 for the test SKU. Each matched purchase is consumed so it can be bought
	/// again. An unknown SKU leaves Odeme at 0, so the save and refresh below leave Gem unchanged.
	/// </summary>
	private void purchaseSucceededEvent(Purchase purchase) {
		Debug.Log("purchaseSucceededEvent: " + purchase);
		if (!SatinAliyorum) return;
		SatinAliyorum = false;
		_label = "PURCHASED:" + purchase;
		
		int Odeme = 0;
		
		if (purchase.Sku == QuestSKU1) {
			Odeme = 10;
			OpenIAB.consumeProduct(purchase);		
		} else if (purchase.Sku == QuestSKU2) {
			Odeme = 50;
			OpenIAB.consumeProduct(purchase);	
		} else if (purchase.Sku == QuestSKU3) {
			Odeme = 100;
			OpenIAB.consumeProduct(purchase);	
		} else if (purchase.Sku == QuestSKU4) {
			Odeme = 500;
			OpenIAB.consumeProduct(purchase);	
		} else if (purchase.Sku == QuestSKU5) {
			Odeme = 1000;
			OpenIAB.consumeProduct(purchase);	
		} else if (purchase.Sku == QuestSKU6) {
			Odeme = 2000;
			OpenIAB.consumeProduct(purchase);
		} else if (purchase.Sku == QuestSKU7) {
			Odeme = 1000;
			OpenIAB.consumeProduct(purchase);
		} 
		// The gems are credited at once; they don't wait for consumePurchaseSucceededEvent.
		SharedCls.Gem += Odeme;
		ObscuredPrefs.SetInt("GemGain", ObscuredPrefs.GetInt("GemGain") + Odeme);
		ObscuredPrefs.SetInt("Gem", SharedCls.Gem);
		GameObject.Find("GamePack").transform.FindChild("Top").FindChild("GemBar").FindChild("Txt").GetComponent<Text>().text = string.Empty + ObscuredPrefs.GetInt("Gem");
	}
	
	/// <summary>
	/// Clears SatinAliyorum so a later stray success event is not credited.
	/// </summary>
	private void purchaseFailedEvent(int errorCode, string errorMessage) {
		Debug.Log("purchaseFailedEvent: " + errorMessage);
		SatinAliyorum = false;
		_label = "Purchase Failed: " + errorMessage;
	}
	
	/// <summary>
	/// Consume results only update the log and _label. A failed consume does not remove gems
	/// already credited.
	/// </summary>
	private void consumePurchaseSucceededEvent(Purchase purchase) {
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
		_label = "CONSUMED: " + purchase;
	}
	
	private void consumePurchaseFailedEvent(string error) {
		Debug.Log("consumePurchaseFailedEvent: " + error);
		_label = "Consume Failed: " + error;
	}
	
	
	
	IEnumerator BgSay() {
		yield return new WaitForSeconds(0.4f);
		
		
		GameObject.Find("StoreGrp").transform.FindChild("PopUpBg").gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Shows the backdrop and the PopUp3 animation, then starts a login if the SDK is initialized
	/// or an initialization if not. Either way, the popup close animation plays at once and BgKapat
	/// hides the backdrop after 0.4 s. Any earlier BgKapat is stopped first so it can't hide the
	/// backdrop just shown.
	/// </summary>
	public void BtnFace() {
		if (BgKapatCo != null) StopCoroutine(BgKapatCo);
		GameObject.Find("StoreGrp").transform.FindChild("PopUpBg").gameObject.SetActive(true);

		GameObject.Find("StoreGrp").transform.FindChild("PopUp3").GetComponent<Animator>().enabled = true;
		GameObject.Find("StoreGrp").transform.FindChild("PopUp3").GetComponent<Animator>().Play("PopUpAnimasyon");
		
		if (Facebook.Unity.FB.IsInitialized) {
			SharedCls.FBLogin();
			GameObject.Find("StoreGrp").transform.FindChild("PopUp3").GetComponent<Animator>().Play("PopUpAnimasyon2");
			BgKapatCo = StartCoroutine(BgKapat());
		} else {
			SharedCls.FaceInit();
			GameObject.Find("StoreGrp").transform.FindChild("PopUp3").GetComponent<Animator>().Play("PopUpAnimasyon2");
			BgKapatCo = StartCoroutine(BgKapat());
		}
	}
	
	IEnumerator BgKapat() {
		yield return new WaitForSeconds(0.4f);
		GameObject.Find("StoreGrp").transform.FindChild("PopUpBg").gameObject.SetActive(false);
	}
	/// <summary>
	/// Closes PopUp3 and stores the new BgKapat handle, so a later BtnFace can stop it.
	/// </summary>
	public void BtnPopUp3Close() {
		GameObject.Find("StoreGrp").transform.FindChild("PopUp3").GetComponent<Animator>().Play("PopUpAnimasyon2");
		BgKapatCo = StartCoroutine(BgKapat());
	}
}
