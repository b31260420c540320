// Stand-in for the game's AdMob ad script, the hand-off to the ad service, which is not rebuilt
// here: it shows no ad, and only writes and counts the interstitials asked for.
using UnityEngine;

public class AdmobScript : MonoBehaviour {
	public static AdmobScript instance;
	public int interstitialRequests;

	void Awake () {
		instance = this;
	}

	public void showInterstitial () {
		interstitialRequests++;
		System.Console.WriteLine ("AdmobScript: interstitial asked for (no ad shown)");
	}
}
