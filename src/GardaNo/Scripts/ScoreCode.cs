/*
 * Fills a ten-row leaderboard panel under StoreGrp from a score web service and the Facebook Graph
 * API. Start caches the loading popup and rows Item1 to Item10, so SkorListGetir must not run
 * before Start. SkorListGetir resets every row, sets localized labels, then starts two requests at
 * once: one for the player's own rank and money, one for the top list. Top-list rows are renamed
 * to Facebook ids so the Graph callbacks can find their row by that name and fill in the user's
 * name and picture.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;

public class ScoreCode : MonoBehaviour {
	GameObject LoadingPopUp;
	/// <summary>
	/// Index i holds row Item(i+1). AllDisableItem relies on this order to restore the names.
	/// </summary>
	public GameObject[] Listim = new GameObject[10];

	public void SkorListGetir(){
		AllDisableItem ();
		SetLang ();
	}

	void Start () {
		LoadingPopUp = GameObject.Find ("StoreGrp").transform.FindChild ("List").FindChild ("Loading").gameObject;
		GameObject TmpLi=GameObject.Find ("StoreGrp").transform.FindChild ("List").FindChild ("ListVw").FindChild ("List").gameObject;
		Listim [0] = TmpLi.transform.FindChild ("Item1").gameObject;
		Listim [1] = TmpLi.transform.FindChild ("Item2").gameObject;
		Listim [2] = TmpLi.transform.FindChild ("Item3").gameObject;
		Listim [3] = TmpLi.transform.FindChild ("Item4").gameObject;
		Listim [4] = TmpLi.transform.FindChild ("Item5").gameObject;
		Listim [5] = TmpLi.transform.FindChild ("Item6").gameObject;
		Listim [6] = TmpLi.transform.FindChild ("Item7").gameObject;
		Listim [7] = TmpLi.transform.FindChild ("Item8").gameObject;
		Listim [8] = TmpLi.transform.FindChild ("Item9").gameObject;
		Listim [9] = TmpLi.transform.FindChild ("Item10").gameObject;
	}

	void Update () {
	
	}

	void SetLang(){
		GameObject.Find ("StoreGrp").transform.FindChild ("List").FindChild ("BtnBack").transform.FindChild ("Txt").GetComponent<UnityEngine.UI.Text>().text = SharedCls.LangStr [22];
		GameObject.Find ("StoreGrp").transform.FindChild ("List").FindChild ("ListVw").transform.FindChild ("List").transform.FindChild ("TitleBar").FindChild ("Txt").GetComponent<UnityEngine.UI.Text>().text = SharedCls.LangStr [30];
		GameObject.Find ("StoreGrp").transform.FindChild ("List").FindChild ("ListVw").transform.FindChild ("List").transform.FindChild ("TitleBar").FindChild ("WLIco").FindChild ("W").GetComponent<UnityEngine.UI.Text>().text = SharedCls.LangStr [31];
		GameObject.Find ("StoreGrp").transform.FindChild ("List").FindChild ("ListVw").transform.FindChild ("List").transform.FindChild ("TitleBar").FindChild ("WLIco").FindChild ("L").GetComponent<UnityEngine.UI.Text>().text = SharedCls.LangStr [32];
	}

	/// <summary>
	/// Restoring the ItemN names matters because GetTopScoreWeb finds rows by "Item"+(i+1) and then
	/// renames them to ids. Without the reset, rows renamed on an earlier opening would not be
	/// found again. Both requests are started together, and they may finish in either order.
	/// </summary>
	void AllDisableItem(){
		Listim [0].gameObject.SetActive (false);
		Listim [1].gameObject.SetActive (false);
		Listim [2].gameObject.SetActive (false);
		Listim [3].gameObject.SetActive (false);
		Listim [4].gameObject.SetActive (false);
		Listim [5].gameObject.SetActive (false);
		Listim [6].gameObject.SetActive (false);
		Listim [7].gameObject.SetActive (false);
		Listim [8].gameObject.SetActive (false);
		Listim [9].gameObject.SetActive (false);
		Listim [0].gameObject.name = "Item1";
		Listim [1].gameObject.name = "Item2";
		Listim [2].gameObject.name = "Item3";
		Listim [3].gameObject.name = "Item4";
		Listim [4].gameObject.name = "Item5";
		Listim [5].gameObject.name = "Item6";
		Listim [6].gameObject.name = "Item7";
		Listim [7].gameObject.name = "Item8";
		Listim [8].gameObject.name = "Item9";
		Listim [9].gameObject.name = "Item10";
		StartCoroutine (GetUserScoreWeb (SharedCls.FaceId, SharedCls.PlayPackIndex));
		StartCoroutine (GetTopScoreWeb (SharedCls.PlayPackIndex));
	}

	void PhotoHandleResult(IResult result){
		if (result == null) {
			Debug.Log ("Null Response\n");
			return;
		}
	}

	/// <summary>
	/// The response holds entries separated by '|', each read as id:money:W:G. For
	/// "11:500:4:2|22:300:1:5|", rows Item1 and Item2 are filled and the trailing empty entry is
	/// skipped. A row's index follows the entry's position, so an empty entry in the middle leaves
	/// its row hidden.
	/// </summary>
	IEnumerator GetTopScoreWeb(int pLevel){
		WWWForm form = new WWWForm ();
		// The popup is shown here, and in this class only BtnClose hides it again.
		LoadingPopUp.active = true;
		form.AddField("Tip", "GetTopHappyScore");
		form.AddField("Oyun", "HappyWheel" + SharedCls.Lang);
		form.AddField("Level", pLevel);
		WWW r = new WWW("http://scores.example/Service/GameScore/GameScore.aspx",form);
		yield return r;
		if (r.error==null) {
			print (r.text);
			if (r.text != "") {
				int YuklemeKontrol = 0;
				string[] TmpL = r.text.Split ('|');
				for (int i = 0; i < TmpL.Length; i++) {
					if (TmpL [i] != "") {
						string[] TmpD = TmpL [i].Split (':');
						GameObject TmpG = GameObject.Find ("StoreGrp").transform.FindChild ("List").FindChild ("ListVw").transform.FindChild ("List").transform.FindChild ("Item" + (i + 1).ToString ()).gameObject;
						TmpG.SetActive (true);
						TmpG.name = TmpD [0];
						TmpG.transform.FindChild ("Info").FindChild ("Money").FindChild ("Txt").GetComponent<UnityEngine.UI.Text>().text = TmpD [1];
						TmpG.transform.FindChild ("WL").FindChild ("W").GetComponent<UnityEngine.UI.Text>().text = TmpD [2];
						TmpG.transform.FindChild ("WL").FindChild ("G").GetComponent<UnityEngine.UI.Text>().text = TmpD [3];
						Debug.Log (TmpD [0]);
						// The id is used directly as a Graph path. The callback reads "name", cut
						// to 10 characters by LimitLength, and "id" from the raw JSON.
						FB.API (TmpD [0], HttpMethod.GET, delegate(IGraphResult result) {
							Debug.Log ("calisti-1");
							if (result.Error != null) {
								Debug.Log ("HATA : " + result.Error);
								return;
							}
							var dict = Facebook.MiniJSON.Json.Deserialize (result.RawResult) as Dictionary<string, object>;
							object FaceNameVarmi, FaceIdVarmi;
							string FaceName = "";
							string TmpId = "";
							if (dict.TryGetValue ("name", out FaceNameVarmi)) {
								FaceName = SharedCls.LimitLength ((string)FaceNameVarmi, 10);
							}
							if (dict.TryGetValue ("id", out FaceIdVarmi)) {
								TmpId = (string)FaceIdVarmi;
							}
							// The row is found by the id that Graph returns, so it must equal the
							// TmpD[0] name given to the row above.
							GameObject.Find ("StoreGrp").transform.FindChild ("List").FindChild ("ListVw").FindChild ("List").transform.FindChild (TmpId).FindChild ("Info").FindChild ("Name").GetComponent<UnityEngine.UI.Text>().text = FaceName;
							// A second request fetches the user's picture. It runs only after the
							// name lookup has succeeded, and it reuses TmpId.
							FB.API ("/" + TmpId + "/picture?g&width=175&height=175", HttpMethod.GET, delegate(IGraphResult results) {
								if (results.Error != null) {
									return;
								}
								print ("1 - " + results.Error);
								if (string.IsNullOrEmpty (results.Error) && results.Texture != null) {
									// Here the row is found through GameObject.Find("List") and
									// the id, not through the StoreGrp path used above.
									GameObject.Find ("List").transform.FindChild (TmpId).FindChild ("Info").FindChild ("UserImg").FindChild ("Mask").FindChild ("Img").GetComponent<UnityEngine.UI.Image> ().sprite = Sprite.Create (results.Texture, new Rect (0, 0, 200, 200), new Vector2 ());
									// YuklemeKontrol is a local captured by every callback of this
									// call, so it counts pictures loaded across all rows.
									YuklemeKontrol += 1;
									if (YuklemeKontrol == 10) {
									}
								}
							});
						});
					}
				}
			}
		} else {
			print (r.error);
		}
	}

	/// <summary>
	/// The response is split on ':', with index 1 as money and index 2 as rank. For "x:250:7", ENG
	/// shows "Name, " + LangStr[29] + "7", TUR shows "Name, #7 " + LangStr[29], and the money text
	/// becomes 250.
	/// </summary>
	IEnumerator GetUserScoreWeb(string pFaceId, int pLevel){
		WWWForm form = new WWWForm ();
		form.AddField("Tip", "GetUserHappyScore");
		form.AddField("Oyun", "HappyWheel" + SharedCls.Lang);
		form.AddField("FaceId", pFaceId);
		form.AddField("Level", pLevel);
		Debug.Log (pLevel);
		WWW r = new WWW("http://scores.example/Service/GameScore/GameScore.aspx",form);
		yield return r;
		Debug.Log (r.text);
		if (r.error == null) {
			print (r.text + " - " + pFaceId);
			Debug.Log (SharedCls.FaceName);
			// Only "ENG" and "TUR" set the title text. For any other Lang value the title keeps
			// its previous text.
			if (SharedCls.Lang == "ENG") {
				GameObject.Find ("StoreGrp").transform.FindChild ("List").FindChild ("UserBar").transform.FindChild ("TitleTxt").GetComponent<UnityEngine.UI.Text>().text = SharedCls.LimitLength (SharedCls.FaceName, 10) + ", " + SharedCls.LangStr [29] + "" + r.text.Split (':') [2];
			}
			if (SharedCls.Lang == "TUR") {
				GameObject.Find ("StoreGrp").transform.FindChild ("List").FindChild ("UserBar").transform.FindChild ("TitleTxt").GetComponent<UnityEngine.UI.Text>().text = SharedCls.LimitLength (SharedCls.FaceName, 10) + ", #" + r.text.Split (':') [2] + " " + SharedCls.LangStr [29];
			}
			GameObject.Find ("StoreGrp").transform.FindChild ("List").FindChild ("UserBar").transform.FindChild ("Money").FindChild ("Txt").GetComponent<UnityEngine.UI.Text>().text = r.text.Split (':') [1];
		} else {
			// On a request error, only the player's shortened name is shown, and the money text
			// keeps its previous value.
			if (SharedCls.Lang == "ENG") {
				GameObject.Find ("StoreGrp").transform.FindChild ("List").FindChild ("UserBar").transform.FindChild ("TitleTxt").GetComponent<UnityEngine.UI.Text>().text = SharedCls.LimitLength (SharedCls.FaceName, 10);
			}
			if (SharedCls.Lang == "TUR") {
				GameObject.Find ("StoreGrp").transform.FindChild ("List").FindChild ("UserBar").transform.FindChild ("TitleTxt").GetComponent<UnityEngine.UI.Text>().text = SharedCls.LimitLength (SharedCls.FaceName, 10);
			}
			print (r.error);
		}
	}

	public void BtnBack(){
		GameObject.Find ("NAds").GetComponent<NAds> ().BannerDestroy ();
		// The panel is hidden by moving it to local x 8203, not by deactivating it.
		GameObject.Find ("StoreGrp").transform.FindChild ("List").transform.localPosition = new Vector3 (8203, 0, 0);
	}

	public void BtnClose(){
		LoadingPopUp.active = false;
	}
}
