// Stand-in for the AdMob plug-in: no ad; the banners asked for are counted.
using UnityEngine;

public class AndroidAdMobBannerInterstitial : MonoBehaviour {
	public int bannersShown;

	public void ShowBanner () {
		bannersShown++;
	}
}
