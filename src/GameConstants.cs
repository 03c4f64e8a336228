using UnityEngine;

/// <summary>
/// Player progress kept in PlayerPrefs (coins, name, chosen fighter, unlocks, fighter stats, ads)
/// plus static match state shared across scenes.
/// </summary>
public static class GameConstants {

	public const string INAPPKEY_REMOVEADS = "REMOVE_ADS";

	public enum Winner {
		PLAYER,
		AI
	}

	public static int wcknockoutMatch = 0;
	public static Winner winner;
	public static GameObject CFButtons;
	public static bool LevelUnlockButton = false;
	public static bool CharacterUnlockButton = false;
	public static bool isUnlockCharacterDialog = false;
	public static bool isfirstTime = true;
	public static int RandomStage;
	public static int MapLevelNo;

	public static string mySelectedTeam = string.Empty;

	/// <summary>
	/// Fighter prices by button number - 1; the table lives in itemsPriceMenu.
	/// </summary>
	public static int[] itemPrice {
		get {
			return itemsPriceMenu.unlockEnemyPrice;
		}
	}

	//COINS
	public static int getCoins () {
		return PlayerPrefs.GetInt ("COINS", 0);
	}

	public static void updateCoins (int total) {
		PlayerPrefs.SetInt ("COINS", total);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Empty until a name is saved, which is how MenuManager tells that no profile exists yet.
	/// </summary>
	public static string getPlayerName () {
		return PlayerPrefs.GetString ("playerName", string.Empty);
	}

	//CURRENT PLAYER (button number + 13, so 14 is the first fighter)
	public static int getCurrentPlayer () {
		return PlayerPrefs.GetInt ("CURRENT_PLAYER", 14);
	}

	public static void saveCurrentPlayer (int id) {
		PlayerPrefs.SetInt ("CURRENT_PLAYER", id);
		PlayerPrefs.Save ();
	}

	public static void loadMySelectedTeam () {
		mySelectedTeam = PlayerPrefs.GetString ("SELECTED_OWN_TEAM", string.Empty);
	}

	//UNLOCKED ITEMS
	public static bool isItemUnlocked (string key) {
		return PlayerPrefs.GetInt ("ITEM_UNLOCKED_" + key, 0) == 1;
	}

	public static void unlockItem (string key) {
		PlayerPrefs.SetInt ("ITEM_UNLOCKED_" + key, 1);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// The level flag has its own key, apart from the plain flag of the same item.
	/// </summary>
	public static bool isItemUnlocked2 (string key, int level) {
		return PlayerPrefs.GetInt ("ITEM_UNLOCKED_" + key + "_LEVEL_" + level, 0) == 1;
	}

	public static void unlockItem2 (string key, int level) {
		PlayerPrefs.SetInt ("ITEM_UNLOCKED_" + key + "_LEVEL_" + level, 1);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Unlocks every fighter whose price is 0; button number n is fighter "Player" + (n + 13).
	/// </summary>
	public static void unlockLimitedItems () {
		for (int n = 1; n <= itemPrice.Length; n++) {
			if (itemPrice [n - 1] == 0) {
				unlockItem ("Player" + (n + 13));
			}
		}
	}

	//HEALTH AND STAMINA (default to the fighter's values in UFE.config)
	public static int getHealth (int id) {
		return PlayerPrefs.GetInt ("HEALTH_" + id, UFE.config.characters [id].lifePoints);
	}

	public static void setHealth (int id, int value) {
		PlayerPrefs.SetInt ("HEALTH_" + id, value);
		PlayerPrefs.Save ();
	}

	public static int getStamina (int id) {
		return PlayerPrefs.GetInt ("STAMINA_" + id, UFE.config.characters [id].maxGaugePoints);
	}

	public static void setStamina (int id, int value) {
		PlayerPrefs.SetInt ("STAMINA_" + id, value);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Records the remove-ads purchase; AdController then shows no plain ads.
	/// </summary>
	public static void turnOffAds () {
		PlayerPrefs.SetInt (INAPPKEY_REMOVEADS, 1);
		PlayerPrefs.Save ();
	}
}
