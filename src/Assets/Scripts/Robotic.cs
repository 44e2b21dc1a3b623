/*
 * Runs a computer opponent's turn through delayed coroutines. RobotWheel spins the wheel after a
 * random pause. RobotLetter either presses a random qualifying key or, once TopQT.WordOpenRate
 * reaches 100, reveals the remaining boxes and plays the lose sequence. Game state is reached
 * through the GameCode reference and scene lookups by name, so those objects must exist when each
 * coroutine resumes. The lose path bumps ObscuredPrefs counters, fills the end screen and, when a
 * FaceId is set, posts the loss counter to a score service.
 */
using UnityEngine;
using System.Collections;

public class Robotic : MonoBehaviour {
	public GameCode GameC;
	public int RobotLevel;

	/// <summary>
	/// RobotLevel falls back to 1 when PlayerPrefs has no saved value; nothing else in this class
	/// reads it.
	/// </summary>
	void Start(){
		if (PlayerPrefs.HasKey("RobotLevel")) {
			RobotLevel = PlayerPrefs.GetInt ("RobotLevel");
		} else {
			RobotLevel = 1;
		}
	}

	void Update () {
	
	}

	public void RobotWheel(){
		StartCoroutine (WheelTurn());
	}

	IEnumerator WheelTurn(){
		// The float overload of Random.Range includes both ends, so the delay is anywhere from 1
		// to 3 seconds.
		yield return new WaitForSeconds(Random.Range(1f,3f));
		GameC.WheelTrn.WheelRobot ();
	}

	public void RobotLetter(){
		StartCoroutine (LetterSelect ());
	}

	IEnumerator LetterSelect(){
		transform.FindChild ("Avatar").GetComponent<Avatars> ().Zorlama ();
		yield return new WaitForSeconds(Random.Range(2f,3f));
		// When the word is fully open, the timer is stopped before WordKnow runs, and no key is
		// pressed on this turn.
		if (GameC.TopQT.WordOpenRate >= 100) {
			GameC.TimeB.StopTime ();
			StartCoroutine (WordKnow ());
		} else {
			GameC.KeyB.ConsKey ();
			// SelectKey is reached only when CheckPressedConsAll returns false, right after
			// ConsKey has been called.
			if (!GameC.KeyB.CheckPressedConsAll ()) {
				SelectKey ().ClickPress ();
			}
		}
	}

	/// <summary>
	/// Each call makes a fresh random pick among all "Key"-tagged objects and recurses until it
	/// finds one that is visible, unpressed and has LetterType 2, so a rejected key can be drawn
	/// again.
	/// </summary>
	KeyBox SelectKey(){
		GameObject[] TmpKs = GameObject.FindGameObjectsWithTag ("Key");
		KeyBox TmpK = TmpKs [Random.Range (0, TmpKs.Length)].GetComponent<KeyBox>();
		if (TmpK.Visibled == true && TmpK.Pressed == false && TmpK.LetterType == 2)
			return TmpK;
		else
			return SelectKey ();
	}

	IEnumerator WordKnow(){
		// Checks LBox1 to LBox40 under TopQTable. Each yellow box not yet open is lit, turned 0.5
		// s later, and followed by another 0.5 s, so three such boxes take 3 seconds.
		for (int i = 0; i < 40; i++) {
			LBox TmpL = GameObject.Find ("TopQTable").transform.FindChild ("LBox" + (i + 1)).GetComponent<LBox> ();
			if (TmpL.YellowBox == true && TmpL.OpenBox == false) {
				TmpL.LightBox ();
				yield return new WaitForSeconds (0.5f);
				TmpL.TurnBox ();
				yield return new WaitForSeconds (0.5f);
			}
		}
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("OynanmaSayisi", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("OynanmaSayisi") + 1);
		GameObject.Find ("NAds").GetComponent<NAds> ().ShowAdsCount ();
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("KaybetmeOrani", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("KaybetmeOrani") + 1);
		GameObject.Find ("GameEnd").transform.FindChild ("Top").FindChild ("Board").FindChild ("Txt").GetComponent<UnityEngine.UI.Text> ().text = "" + SharedCls.LangStr [28];
		GameObject.Find ("GameEnd").transform.FindChild ("Middle").FindChild ("Item1").FindChild ("Title").GetComponent<UnityEngine.UI.Text> ().text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("OynanmaSayisi").ToString () + "/ 600";
		GameObject.Find ("GameEnd").transform.FindChild ("Middle").FindChild ("Item2").FindChild ("Value").GetComponent<UnityEngine.UI.Text> ().text = "" + CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("ToplamPara");
		// Takes GemMoney as a floored percent of 3000 for the bar. For example, 1500 gives 50 and
		// fill 0.5, while 1499 gives 49.96, floored to 49 and fill 0.49.
		int TmpProg = Mathf.FloorToInt(SharedCls.GemMoney / 3000f * 100f);
		GameObject.Find ("GameEnd").transform.FindChild ("Middle").FindChild ("GemBar").FindChild ("Progress").GetComponent<UnityEngine.UI.Image> ().fillAmount = TmpProg/100f;
		GameObject.Find("GameEnd").GetComponent<Animator> ().Play ("GameEnd");
		GameObject.Find ("Sound").transform.FindChild ("Lose").GetComponent<AudioSource> ().Play ();
		// The score sent is the KaybetmeOrani counter after this loss's increment, with PuanTip 2
		// and an empty name.
		if (SharedCls.FaceId != "") {
			StartCoroutine (KayitWeb (SharedCls.UEmail, SharedCls.FaceId, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("KaybetmeOrani"), SharedCls.PlayPackIndex, 2, ""));
		}
		yield return null;
	}

	/// <summary>
	/// Posts the fields as a form, waits for the response, and takes no action on success or error.
	/// </summary>
	IEnumerator KayitWeb(string pEmail, string pFaceId, int pScore, int pLevel, int pPuanTip, string pName){
		WWWForm form=new WWWForm();
		form.AddField("Tip", "KayitHappy");
		form.AddField("Oyun", "HappyWheel" + SharedCls.Lang);
		form.AddField("Email", pEmail);
		form.AddField("FaceId", pFaceId);
		form.AddField("Score", pScore);
		form.AddField("Level", pLevel);
		form.AddField("PuanTip", pPuanTip);
		form.AddField("Name", pName);
		WWW r = new WWW("http://scores.example/Service/GameScore/GameScore.aspx",form);
		yield return r;
		if (r.error==null) {
		}
	}
}
