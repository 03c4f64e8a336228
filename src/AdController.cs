using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Ad hub on the object tagged "UI". ChangeState acts on AdConstants.currentState: OnRewarded shows
/// the rewarded video, every other state the plain ad unless ads were turned off.
/// </summary>
public class AdController : MonoBehaviour {

	public delegate void RewardEvent ();
	public static event RewardEvent gaveRewardMethod;
	public static event RewardEvent noRewardedVideoMethod;

	public void ChangeState () {
		if (AdConstants.currentState == AdConstants.States.OnRewarded) {
			showRewardedVideo ();
		} else if (PlayerPrefs.GetInt (GameConstants.INAPPKEY_REMOVEADS, 0) == 0) {
			Advertisement.Show ();
		}
	}

	public void HideBannerAd () {
		Advertisement.Banner.Hide ();
	}

	void showRewardedVideo () {
		if (Advertisement.IsReady ("rewardedVideo")) {
			Advertisement.Show ("rewardedVideo", new ShowOptions { resultCallback = rewardedVideoResult });
		} else if (noRewardedVideoMethod != null) {
			noRewardedVideoMethod ();
		}
	}

	/// <summary>
	/// Only a video watched to the end gives the reward; a skipped or failed one gives nothing.
	/// </summary>
	void rewardedVideoResult (ShowResult result) {
		if (result == ShowResult.Finished) {
			AdConstants.sawRewardedAd = true;
			if (gaveRewardMethod != null) {
				gaveRewardMethod ();
			}
		}
	}
}
