/*
 * Reads the language file, keeps the "GAv4" analytics object across loads when none is stored yet,
 * then loads "GirisEkran".
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	void Start () {
		SharedCls.ReadLangFile ();
		if (SharedCls.googleAnalytics == null)
		{
			SharedCls.googleAnalytics = GameObject.Find ("GAv4").GetComponent<GoogleAnalyticsV4> ();
			DontDestroyOnLoad (GameObject.Find ("GAv4"));
		}
		Application.LoadLevel ("GirisEkran");
	}
}
