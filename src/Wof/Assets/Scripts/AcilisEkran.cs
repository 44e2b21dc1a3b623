using UnityEngine;
using System.Collections;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class AcilisEkran : MonoBehaviour {
	void Start () {
		// Say runs as a coroutine, so the rest of Start finishes first and the Loading scene loads
		// one second later.
		StartCoroutine (Say ());
		UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		GameObject.Find ("NAds").GetComponent<NAds>().RemoveAds = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool ("ReklamKaldir");
		// With no stored Gem key, the balance starts at 20 and is saved at once, so later launches
		// read it back instead.
		if(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("Gem"))
			SharedCls.Gem = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Gem");
		else
		{
			SharedCls.Gem = 20;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Gem", 20);
		}

		// Activate inside GPInit makes Play Games the active Social platform, so it must run
		// before Authenticate.
		GPInit();
		// The sign-in result arrives later through this callback and is kept only in the shared
		// flag.
		Social.localUser.Authenticate((bool success) => {
			if (success)
			{
				SharedCls.GPLoginDurumu = true;
			}
			else
			{
				SharedCls.GPLoginDurumu = false;
			}
		});

	}

	// Update is called once per frame
	void Update () {
	}

	IEnumerator Say()
	{
		yield return new WaitForSeconds (1);
		Application.LoadLevel ("Loading");
	}


	//GPG+++++++++++++++++++++++++++++++++++++++
	void GPInit()
	{
		var config = new PlayGamesClientConfiguration.Builder()
			.Build();

		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
	}

}
