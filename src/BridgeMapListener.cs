using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;

/// <summary>
/// On the map: a picked level opens the versus menu for it and removes the map; a rewarded video
/// completes a level (PluginCallBacksManager gives it three stars).
/// </summary>
public class BridgeMapListener : MonoBehaviour {

	public static int currentLevelNumber;

	void OnEnable () {
		LevelsMap.LevelSelected += levelSelected;
	}

	void OnDisable () {
		LevelsMap.LevelSelected -= levelSelected;
	}

	public void WatchVideoClicked (int level) {
		GameObject UIManager = GameObject.FindGameObjectWithTag ("UI");
		if (UIManager != null) {
			currentLevelNumber = level;
			GameConstants.LevelUnlockButton = true;
			AdConstants.currentState = AdConstants.States.OnRewarded;
			UIManager.GetComponent<AdController> ().ChangeState ();
		}
	}

	void levelSelected (int level) {
		currentLevelNumber = level;
		GameConstants.MapLevelNo = level;
		UFE.gameMode = GameMode.MapMode;
		Instantiate (Resources.Load ("SubMenus/VersusMenu"));
		// The versus menu's back button reopens the map through GoToMapModeScreen.
		Destroy (transform.root.gameObject);
	}
}
