using UnityEngine;

/// <summary>
/// Static match counters shared across scenes; they keep their values until resetStatsData is
/// called.
/// </summary>
public class GameStatsScript {
	// own team goals.
	public static int ownTeamGoals = 0;
	// other team goals.
	public static int otherTeamGoals = 0;
	// own team attacks.
	public static int ownTeamAttacks = 0;
	// other team attacks.
	public static int otherTeamAttacks = 0;
	// own team corners.
	public static int ownTeamCorner = 0;
	// other team corners.
	public static int otherTeamCorner = 0;
	// own team passes.
	public static int ownTeamPasses = 0;
	// other team passes.
	public static int otherTeamPasses = 0;

	/// <summary>
	/// Every counter goes back to zero; call this before a match so totals from the last one are
	/// not carried over.
	/// </summary>
	public static void resetStatsData()
	{
		ownTeamGoals = 0;
		otherTeamGoals = 0;
		ownTeamAttacks = 0;
		otherTeamAttacks = 0;
		ownTeamCorner = 0;
		otherTeamCorner = 0;
		ownTeamPasses = 0;
		otherTeamPasses = 0;

	}
}
