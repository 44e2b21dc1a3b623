/*
 * Keeps one ad object across scenes, later copies renaming and destroying themselves. Unless
 * RemoveAds is set, it shows banners and, on every AdsPeriod-th ShowAdsCount call, a ready video:
 * with 3, the 3rd, 6th and so on.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class NAds : MonoBehaviour {
	public bool RemoveAds;
	public int AdsPeriod = 3;
	private int AdsCount;

	void Awake () {
		if (SharedCls.NAds == null) {
			SharedCls.NAds = gameObject;
			DontDestroyOnLoad (gameObject);
		} else {
			gameObject.name = "NAdsSil";
			Destroy (gameObject);
		}
	}

	public void BannerView()
	{
		if (RemoveAds == false)
			Advertisement.Banner.Show ("banner");
	}

	public void BannerDestroy()
	{
		Advertisement.Banner.Hide ();
	}

	public void ShowAdsCount()
	{
		AdsCount++;
		if (RemoveAds == false && AdsCount % AdsPeriod == 0)
		{
			if (Advertisement.IsReady ("video"))
				Advertisement.Show ("video");
		}
	}
}
