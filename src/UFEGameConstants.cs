using UnityEngine;

/// <summary>
/// Knockout progress kept in PlayerPrefs.
/// </summary>
public static class UFEGameConstants {

	// Knockout fights won so far; 0 at first.
	public static int getKnockoutMatchNumber () {
		return PlayerPrefs.GetInt ("KNOCKOUT_MATCH_NUMBER", 0);
	}

	public static void setKnockoutMatchNumber (int matchNumber) {
		PlayerPrefs.SetInt ("KNOCKOUT_MATCH_NUMBER", matchNumber);
		PlayerPrefs.Save ();
	}
}
