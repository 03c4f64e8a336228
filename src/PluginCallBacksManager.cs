/*
 * Handles AdController's rewarded-video callbacks, subscribing in OnEnable and unsubscribing in
 * OnDisable. A reward is granted only while AdConstants.sawRewardedAd is set, and the flag is
 * cleared first so one view pays once. Static flags set by the requesting button decide what is
 * granted. A level unlock completes the current map level with 3 and teleports there. A character
 * unlock counts ad views per button. Otherwise 1000 coins are added and announced in an alert.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class PluginCallBacksManager : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		AdController.gaveRewardMethod += GaveReward;
		AdController.noRewardedVideoMethod += NoRewardedVideo;
	}

    void OnDisable()
    {
        AdController.gaveRewardMethod -= GaveReward;
        AdController.noRewardedVideoMethod -= NoRewardedVideo;
    }
        
    private void GaveReward(){
        Debug.Log ("Reward for User");
		if (AdConstants.sawRewardedAd) {
			AdConstants.sawRewardedAd = false;
            if (GameConstants.LevelUnlockButton)
            {
                GameConstants.LevelUnlockButton = false;
                Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap.CompleteLevel(BridgeMapListener.currentLevelNumber, 3);
                PointNextLevel.Share.pointNextLevel();
                Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap._instance.TeleportToLevelInternal(BridgeMapListener.currentLevelNumber, true);
            }
            else if (GameConstants.CharacterUnlockButton)
            {
                Debug.Log("..............ADD0");
                // Unlocking takes two ads per button number. The first ad marks the "TotalAdds"
                // item. The next ad, when that mark exists, calls unlockItem2 with 2, unlocks the
                // item and closes the dialog.
                if (GameConstants.isItemUnlocked("TotalAdds" + UserProfileData.Share.buttonNumber) == false && !GameConstants.isItemUnlocked2("TotalAdds" + UserProfileData.Share.buttonNumber,2))
                {

                    GameConstants.unlockItem("TotalAdds" + UserProfileData.Share.buttonNumber);
                    WatchAddAlertDialogEditePlayer.Share.UpdateStatus();

                }
                else if(GameConstants.isItemUnlocked("TotalAdds" + UserProfileData.Share.buttonNumber))
                {
                    GameConstants.unlockItem2("TotalAdds" + UserProfileData.Share.buttonNumber,2);
                    UserProfileData.Share.unlockItemThroughAdd();
                    WatchAddAlertDialogEditePlayer.Share.UpdateStatus();
                    WatchAddAlertDialogEditePlayer.Share.Closed();
                }
                
                
                // The flag is cleared after either branch, so the next reward follows whatever
                // flag is set at that time.
                GameConstants.CharacterUnlockButton = false;
            }
                
			else {
				AdConstants.testCoins += 1000;
				GameConstants.updateCoins (GameConstants.getCoins () + 1000);
				//Change Coins in Menu
				if (GameObject.FindGameObjectWithTag ("Header") != null) {
					GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
				}
				AlertDialogManager.descriptionText = "You Got 1000 Coins ";
				Instantiate (Resources.Load ("SubMenus/AlertDialog"));
			}
		}
    }

	private void NoRewardedVideo(){
		Debug.Log ("No Rewarded Video");
		AlertDialogManager.descriptionText = "No Video Available ";
		Instantiate(Resources.Load("SubMenus/AlertDialog"));
	}
}
