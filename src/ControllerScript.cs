using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// Static match setup (own team code, opponent index) plus the sound and rating settings and the
/// scene switches.
/// </summary>
public static class ControllerScript {

	// own team code.
	public static string team1 = string.Empty;
	// opponent index into getArrayOfTeams, also the opponent prefab number.
	public static int team2 = 0;
	public static bool isTorunament = false;

	/// <summary>
	/// The team codes of continents 0 to 5, in order.
	/// </summary>
	public static string[] getArrayOfTeams () {
		List<string> teams = new List<string> ();
		for (int i = 0; i < 6; i++) {
			teams.AddRange (LevelSelectionManager.teamsForContinent (i));
		}
		return teams.ToArray ();
	}

	// Sound is on for a new player.
	public static bool isSoundOn () {
		return PlayerPrefs.GetInt ("SOUND_ON", 1) == 1;
	}

	public static void userHasRatedApp () {
		PlayerPrefs.SetInt ("USER_RATED_APP", 1);
		PlayerPrefs.Save ();
	}

	public static void LoadMainMenuScene () {
		SceneManager.LoadScene ("MainMenu");
	}

	public static void LoadGamePlayScene () {
		SceneManager.LoadScene ("Football_Match");
	}
}
