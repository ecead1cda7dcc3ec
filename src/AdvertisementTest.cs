/*
 * A click plays the rewarded-video ad when Unity Ads supports the platform and the placement is
 * ready. Finishing the video adds 500 to the stored coin total and updates the label.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class AdvertisementTest : MonoBehaviour
{
	public int addcoins;
	public UILabel Totalcoinslabel;
	void Awake ()
	{
	}
	
	void Start ()
	{
		Totalcoinslabel = GameObject.Find ("TotalCoinsLabel").GetComponent<UILabel> ();
	}

	void OnClick ()
	{
		if (Advertisement.isSupported) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
			if (Advertisement.isReady("rewardedVideo")){
				ShowOptions options = new ShowOptions();
				// Only a Finished result pays out, so skipped or failed views leave the coins
				// unchanged.
				options.resultCallback = result => {
					if (result == ShowResult.Finished) {
						addcoins = PlayerPrefs.GetInt ("coins");
						addcoins = addcoins + 500;
						Totalcoinslabel.text = addcoins.ToString ();
						PlayerPrefs.SetInt ("coins", addcoins);
					}
				};
				Advertisement.Show("rewardedVideo",options);
			}
		} else {
			// Platform not supported
			Debug.Log ("Platform not supported");
		}
	}
}
