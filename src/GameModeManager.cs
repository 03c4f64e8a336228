/*
 * Holds static tournament state shared across scenes: the current mode, match counter, total
 * matches and the opponents drawn for a run. The title and skill lookups index fixed four-entry
 * tables, so matchNumber must be 0 to 3. The random selection fills the opponent list by
 * recursion, and the quit method empties it and resets the counter.
 */
using UnityEngine;
using System.Collections;

public class GameModeManager : MonoBehaviour {
    public static GameMode mode;
    public static int tournamentMatchNumber = 0;
    public static int tournamentTotalMatches = 4;
	public static ArrayList tornamentPlayingTeams = new ArrayList();
	
	
	public enum GameMode {		
		QUICK_MATCH = 0,
		TOURNAMENT = 1,
		WORLDCUP = 2,
		LEAGUE = 3,
		SUDDEN_DEATH = 4,
		QUARTERFINAL = 5,
		WCKNOCKOUTS = 6,
        MAP = 7
	}
	
	 public static string tournamentMatchTitle (int matchNumber) {
		string[] matchesTitle = { "Qualifying", "First Round", "Semi Final", "Final" };
		return matchesTitle[matchNumber];
	}
	
	public static string tournamentTeamsSkillLevelPercentage (int matchNumber) {
		int[] teamsSkillLevelPercentage = { 60, 70, 80, 90};
		// Example: match 2 gives 80 plus a random 0 to 8, so "80%" to "88%".
		return "" + (teamsSkillLevelPercentage [matchNumber] + Random.Range (0, 9)) + "%";
	}

    public static void tournamentRandomTeamSelection()
    {

        if (tornamentPlayingTeams == null)
        {
            tornamentPlayingTeams = new ArrayList();
        }
        string[] arrayOfTeams = ControllerScript.getArrayOfTeams();
        // Integer Random.Range excludes its upper bound, so only team indices 0 to 8 can be drawn.
        int randomNumber = Random.Range(0, 9);
        string team = arrayOfTeams[randomNumber];
        if (!tornamentPlayingTeams.Contains(team) && !team.Equals(ControllerScript.team1))
        {
            tornamentPlayingTeams.Add(team);
            Debug.Log(ControllerScript.team1 + " VS " + team);
            if (tornamentPlayingTeams.Count < tournamentTotalMatches)
            {
                tournamentRandomTeamSelection();
            }
        } else 
        {
            tournamentRandomTeamSelection();
        }

    }

	public static void tournamentQuitAndResetStaticVariables () {
		tornamentPlayingTeams.Clear();
		tournamentMatchNumber = 0;
	}

}
