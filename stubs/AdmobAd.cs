// Stand-in for the AdMob ad plug-in: no ad network is reached. A loaded interstitial is shown once
// as a printed line.
using UnityEngine;

public class AdmobAd
{
	static AdmobAd instance;
	bool interstitialReady;

	public static AdmobAd Instance() => instance ??= new AdmobAd();

	// The scripts always pass true; the flag changes nothing here.
	public void LoadInterstitialAd(bool flag)
	{
		interstitialReady = true;
	}

	public void ShowInterstitialAd()
	{
		if (interstitialReady)
			Debug.Log("Interstitial ad shown");
		interstitialReady = false;
	}
}
