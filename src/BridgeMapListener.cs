using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;

/// <summary>
/// On the map: a picked level opens the versus menu for it and removes the map.
/// </summary>
public class BridgeMapListener : MonoBehaviour {

	public static int currentLevelNumber;

	void OnEnable () {
		LevelsMap.LevelSelected += levelSelected;
	}

	void OnDisable () {
		LevelsMap.LevelSelected -= levelSelected;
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
