/// <summary>
/// Ad state shared by the screens: callers set currentState before calling AdController.ChangeState.
/// </summary>
public static class AdConstants {

	public enum States {
		OnRewarded,
		OnMainMenu,
		OnPause,
		OnMoreGames,
		OnHalfSummaryMenu,
		OnBecomeActive,
		OnPlaying
	}

	public static States currentState = States.OnMainMenu;
	// set when a rewarded video was watched to the end; cleared when the reward is given.
	public static bool sawRewardedAd = false;
	public static int testCoins = 0;
	// store id of this app.
	public const string packageName = "com.example.basketball.league";
	// 1 hides the banner when the match starts.
	public static int shouldBannerShowInMatch = 0;
}
