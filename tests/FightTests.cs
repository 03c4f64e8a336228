using System.Linq;
using Xunit;
using UnityEngine;
using UnityEngine.Advertisements;
using Object = UnityEngine.Object;
using MS = MenuManager.MenuState;

public class FightTests : GameTest
{
	/// <summary>
	/// Resources paths of the prefabs that the tests open more than once.
	/// </summary>
	const string Vs = "SubMenus/VersusMenu", Ko = "SubMenus/KOMatchEndMenuManager", Pm = "SubMenus/PauseMenuListener",
		Ladder = "Menus/SuddenDeathTournament", Brk = "SubMenus/RemoveBreakTimeVideoDialogListener";

	static T Get<T>(string name) { return Find(name).GetComponent<T>(); }
	static int KoWins { get { return UFEGameConstants.getKnockoutMatchNumber(); } }

	/// <summary>
	/// Stores the name under playerName before placing the menu scene; Versus and WarmUp then
	/// expect it as player 1's name.
	/// </summary>
	static void Named(string name)
	{
		PlayerPrefs.SetString("playerName", name);
		PlaceMenuScene();
		Run(0);
	}

	[Fact]
	public void Alert()
	{
		// ok counts confirm callbacks. The test expects a subscriber to be used at most once, and
		// also to be dropped when the dialog is closed with its close button.
		int ok = 0;
		AlertDialogManager.descriptionText = "Hi";
		AlertDialogManager.AlertDialogConfirmButtonClicked += () => ok++;
		var d = Open<AlertDialogManager>("SubMenus/AlertDialog");
		Run(0);
		Assert.Equal("Hi", d.descriptionLabel.text);
		Assert.False(Exists("closeButton"));
		d.okButtonClicked();
		// A second dialog's OK is clicked after the first, yet ok stays at 1, so the first click
		// must leave no handler behind.
		Open<AlertDialogManager>("SubMenus/AlertDialog").okButtonClicked();
		Run(0);
		Assert.Equal(1, ok);
		Assert.False(Exists("AlertDialog(Clone)"));
		AlertDialogManager.AlertDialogConfirmButtonClicked += () => ok++;
		AlertDialogManager.enableCloseButton = true;
		d = Open<AlertDialogManager>("SubMenus/AlertDialog");
		Run(0);
		Assert.True(Exists("closeButton"));
		d.closeButtonClicked();
		Run(0);
		Assert.False(Exists("AlertDialog(Clone)"));
		// This OK follows a close-button dismissal and must not count either, so ok is still 1.
		Open<AlertDialogManager>("SubMenus/AlertDialog").okButtonClicked();
		Assert.Equal(1, ok);
	}

	[Fact]
	public void Coins()
	{
		Open("AdController");
		// The required amount is a static that is set before the dialog opens, and it shows up as
		// the label text "20".
		CoinsAlertDialog.requiredCoins = 20;
		var c = Open<CoinsAlertDialog>("SubMenus/CoinsAlertDialog");
		Run(0);
		Assert.Equal("20", c.requiredCoinsLabel.text);
		c.WatchVideoAdsClicked();
		Run(0);
		Assert.Equal(new[] { "rewardedVideo" }, Advertisement.shown);
		Assert.False(Exists("CoinsAlertDialog(Clone)"));
	}

	[Fact]
	public void Versus()
	{
		// Starting with 100 coins, addHealth leaves 50. addPower then cannot be paid for: stamina
		// reads 1000 and a coins dialog opens asking for 50.
		GameConstants.updateCoins(100);
		Named("Ali");
		var v = Open<VersusMenuListener>(Vs);
		Run(0);
		Assert.Equal(MS.VERSUS_MENU, MenuManager.state);
		Assert.Equal("Ali", v.player1Name.text);
		Assert.Equal("Gus Harlow", v.player2Name.text);
		Assert.Equal("VERSUS MENU", v.instructionText.text);
		Assert.Equal(new[] { .2f, .5f, .2f, .5f }, new[] { v.ownhealth.value, v.ownGauge.value, v.enemyHealth.value, v.enemyGauge.value });
		v.changeEnemyIndexDown();
		Assert.Equal("Abe Lund", v.player2Name.text);
		v.changeEnemyIndexUp();
		Assert.Equal("Gus Harlow", v.player2Name.text);
		v.addHealth();
		Assert.Equal(50, GameConstants.getCoins());
		Assert.Equal(1100, PlayerPrefs.GetInt("HEALTH_14"));
		Assert.Equal(.22f, v.ownhealth.value, 3);
		Assert.Equal("50", HeaderMenuListener.Share.coinsLabel.text);
		v.addPower();
		Run(0);
		Assert.Equal(1000, GameConstants.getStamina(14));
		Assert.Equal("50", Get<CoinsAlertDialog>("CoinsAlertDialog(Clone)").requiredCoinsLabel.text);
		GameConstants.RandomStage = 5;
		v.nextMatchButtonClicked();
		Run(0);
		Assert.True(Exists("WarmUpPlayersMenu(Clone)"));
		Assert.False(Exists("VersusMenu(Clone)"));
		Assert.Equal(new[] { "video" }, Advertisement.shown);
	}

	[Fact]
	public void VersusModes()
	{
		PlaceMenuScene();
		// Map mode takes the enemy from the map level. Level 24 gives Bo Tanner at 0.776 health,
		// and Back returns to the map and removes the Player2 object.
		UFE.gameMode = GameMode.MapMode;
		GameConstants.MapLevelNo = 24;
		var v = Open<VersusMenuListener>(Vs);
		Run(0);
		Assert.Equal("Bo Tanner", v.player2Name.text);
		Assert.Equal(.776f, v.enemyHealth.value, 3);
		v.backButtonClicked();
		Run(0);
		Assert.Equal(MS.MAP_MENU, MenuManager.state);
		Assert.True(Exists("MapMenu(Clone)"));
		Assert.False(Exists("VersusMenu(Clone)"));
		Assert.Null(GameObject.FindGameObjectWithTag("Player2"));
		UFE.gameMode = GameMode.KnockoutMode;
		UFEGameConstants.setKnockoutMatchNumber(2);
		UFEBridgeScript.instance.enemyIndex = 3;
		// Health is already set to 5000 here, and addHealth is expected to neither charge the 100
		// coins nor open the coins dialog.
		GameConstants.setHealth(14, 5000);
		GameConstants.updateCoins(100);
		v = Open<VersusMenuListener>(Vs);
		Run(0);
		v.addHealth();
		Assert.Equal(100, GameConstants.getCoins());
		Assert.False(Exists("CoinsAlertDialog(Clone)"));
		Assert.Equal("Rex Dunmore", v.player2Name.text);
		Assert.Equal(.38f, v.enemyHealth.value, 3);
		GameConstants.RandomStage = 7;
		// In knockout mode the next match opens a cutscene instead of the warm-up menu.
		v.nextMatchButtonClicked();
		Run(0);
		Assert.True(Exists("TimelineCutscene2(Clone)"));
		Assert.False(Exists("WarmUpPlayersMenu(Clone)"));
		Open<VersusMenuListener>(Vs).backButtonClicked();
		Run(0);
		Assert.Equal(MS.SUDDEN_DEATH_MENU, MenuManager.state);
		// Back leads to a different menu per mode: the sudden-death ladder in knockout, the main
		// menu in versus.
		UFE.gameMode = GameMode.VersusMode;
		Open<VersusMenuListener>(Vs).backButtonClicked();
		Run(0);
		Assert.Equal(MS.MAIN_MENU, MenuManager.state);
		Assert.False(Exists("VersusMenu(Clone)"));
	}

	[Fact]
	public void WarmUp()
	{
		Named("Ali");
		var b = UFEBridgeScript.instance;
		b.selectMyPlayer();
		b.InstantiateEnemy();
		GameObject p1 = GameObject.FindGameObjectWithTag("Player1"), p2 = GameObject.FindGameObjectWithTag("Player2");
		GameConstants.RandomStage = 5;
		var w = Open<WarmUpPlayersMenuListener>("SubMenus/WarmUpPlayersMenu");
		// Run's arguments add up to 0.5, 4.3, 4.5, 8.3 and 8.5. So player 1's warm-up ends between
		// 4.3 and 4.5, when player 2 appears. Player 2's character is chosen between 8.3 and 8.5,
		// and the match level loads at the same point.
		Run(.5f);
		Assert.False(b.HeaderMenu.activeSelf);
		Assert.True(Exists("Stage5(Clone)"));
		Assert.False(p2.activeSelf);
		Assert.Equal("Ali", w.player1Name.text);
		Assert.Equal("WarmupAnimation", p1.GetComponent<Animator>().playing);
		Run(3.8f);
		Assert.True(p1.activeSelf);
		Run(.2f);
		Assert.False(p1.activeSelf);
		Assert.True(p2.activeSelf);
		Assert.Equal("Gus Harlow", w.player2Name.text);
		Run(3.8f);
		Assert.Null(UFE.config.player2Character);
		Run(.2f);
		Assert.Same(UFE.config.characters[1], UFE.config.player2Character);
		Assert.Equal(MS.FIGHT_MENU, MenuManager.state);
		Assert.Equal("Football_Match", Application.loadedLevelName);
	}

	[Fact]
	public void Stadium()
	{
		PlaceMenuScene();
		Open<StadiumSelectMenu>("Menus/StadiumSelectMenu").fightButtonClicked();
		Run(0);
		Assert.Equal("Football_Match", Application.loadedLevelName);
		Assert.False(Exists("StadiumSelectMenu(Clone)"));
	}

	[Fact]
	public void KnockoutLadder()
	{
		PlaceMenuScene();
		UFE.gameMode = GameMode.KnockoutMode;
		// With three knockout wins, the eight ladder slots read K.O three times, then Fight, then
		// four Locked. Only the last four lock icons are active.
		UFEGameConstants.setKnockoutMatchNumber(3);
		var s = Open<SuddenDeathTournamentScript>(Ladder);
		Run(0);
		Assert.False(UFEBridgeScript.instance.HeaderMenu.activeSelf);
		Assert.Equal("3", s.totalKOTeamsLabel.text);
		Assert.Equal("K.O K.O K.O Fight Locked Locked Locked Locked", string.Join(" ", s.playerstatus.Select(t => t.text)));
		Assert.Equal("00001111", string.Concat(s.locked.Select(l => l.activeSelf ? 1 : 0)));
		Assert.Equal("Gus Harlow", s.playerNames[0].text);
		Assert.Equal("8", s.playerRank[0].text);
		s.nextButtonClicked();
		Run(0);
		Assert.False(Exists("SuddenDeathTournament(Clone)"));
		// Next leads to the versus menu against the rival in the Fight slot.
		Assert.Equal("Ivan Stoll", Get<VersusMenuListener>("VersusMenu(Clone)").player2Name.text);
		UFEGameConstants.setKnockoutMatchNumber(8);
		s = Open<SuddenDeathTournamentScript>(Ladder);
		Run(0);
		Assert.DoesNotContain(s.locked, l => l.activeSelf);
		Assert.Equal("Congratulations!!!\n You knocked out all rivals.", s.message.text);
		s.nextButtonClicked();
		// The level name is cleared first, so the MainMenu assertion can only pass through this OK
		// click, which also resets the wins to 0.
		Application.loadedLevelName = "";
		Get<AlertDialogManager>("AlertDialog(Clone)").okButtonClicked();
		Run(0);
		Assert.Equal(0, KoWins);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Open<SuddenDeathTournamentScript>(Ladder).backButtonClicked();
		Run(0);
		Assert.True(Exists("MainMenu(Clone)"));
		Assert.False(Exists("SuddenDeathTournament(Clone)"));
	}

	[Fact]
	public void KnockoutEnd()
	{
		Named("Ali");
		UFE.gameMode = GameMode.KnockoutMode;
		var b = UFEBridgeScript.instance;
		b.selectMyPlayer();
		b.enemyIndex = 2;
		b.selectEnemy();
		// A win in knockout mode records the player as winner and counts one knockout win. The end
		// menu then offers next level and hides quit.
		UFE.EndFight(1);
		Assert.Equal("Ali", b.winnerName);
		Assert.Equal(1, KoWins);
		var k = Open<KnockoutManager>(Ko);
		Run(0);
		Assert.True(k.nextLevelBtn.activeSelf);
		Assert.False(k.quitBtn.activeSelf);
		k.playNextLevelBtnClicked();
		Run(0);
		// Going on to the next level moves the enemy index from 2 down to 1 and enters sudden
		// death.
		Assert.Equal(1, b.enemyIndex);
		Assert.Equal(MS.SUDDEN_DEATH_MENU, MenuManager.state);
		Assert.Equal(GameModeManager.GameMode.SUDDEN_DEATH, GameModeManager.mode);
		Assert.False(Exists("KOMatchEndMenuManager(Clone)"));
		// A loss leaves the win count at 1 and hides the next-level button.
		UFE.EndFight(2);
		Assert.Equal(1, KoWins);
		k = Open<KnockoutManager>(Ko);
		Run(0);
		Assert.False(k.nextLevelBtn.activeSelf);
		k.quitBtnClicked();
		Run(0);
		Assert.Equal(MS.MAIN_MENU, MenuManager.state);
		Assert.False(Exists("KOMatchEndMenuManager(Clone)"));
		// Even a win against enemy index 4 hides next level and shows quit.
		b.enemyIndex = 4;
		UFE.EndFight(1);
		k = Open<KnockoutManager>(Ko);
		Run(0);
		Assert.False(k.nextLevelBtn.activeSelf);
		Assert.True(k.quitBtn.activeSelf);
	}

	[Fact]
	public void WinsCounted()
	{
		PlaceMenuScene();
		UFEBridgeScript.instance.selectMyPlayer();
		UFEBridgeScript.instance.selectEnemy();
		// Wins outside knockout mode are not counted, and a knockout loss is not counted either.
		// It names the enemy, Gus Harlow, as winner.
		UFE.EndFight(1);
		Assert.Equal(0, KoWins);
		UFE.gameMode = GameMode.KnockoutMode;
		UFE.EndFight(2);
		Assert.Equal(0, KoWins);
		Assert.Equal("Gus Harlow", UFEBridgeScript.instance.winnerName);
		// A second bridge object is opened, yet one win counts once. After Run(0) only one
		// UFEBridgeScript is left.
		Open("UFEBridgeScript");
		UFE.EndFight(1);
		Assert.Equal(1, KoWins);
		Run(0);
		Assert.Single(Object.FindObjectsOfType<UFEBridgeScript>());
	}

	[Fact]
	public void Pause()
	{
		PlaceMatchScene();
		var cf = Find("CFButtons(Clone)");
		var music = BackgroundMusicController.instance.GetComponent<AudioSource>();
		var crowd = SoundEffectManager.instance.crowdSoundBG;
		// Pausing stops time, hides the on-screen buttons, swaps the crowd sound for music and
		// shows a video ad. Resume undoes each of these.
		var p = Open<PauseMenuListener>(Pm);
		Run(0);
		Assert.Equal(0, Time.timeScale);
		Assert.False(cf.activeSelf);
		Assert.True(music.isPlaying);
		Assert.False(crowd.isPlaying);
		Assert.Equal(new[] { "video" }, Advertisement.shown);
		p.ResumeButtonClicked();
		Run(0);
		Assert.Equal(1, Time.timeScale);
		Assert.True(cf.activeSelf);
		Assert.False(music.isPlaying);
		Assert.True(crowd.isPlaying);
		Assert.False(Exists("PauseMenu(Clone)"));
		GameModeManager.mode = GameModeManager.GameMode.SUDDEN_DEATH;
		// In sudden death, ending the match first asks for confirmation; confirming gives the
		// match to the AI and opens the knockout end menu.
		Open<PauseMenuListener>(Pm).EndMatchButtonClicked();
		Run(0);
		var d = Get<AlertDialogManager>("AlertDialog(Clone)");
		Assert.Equal("quitting match will result in loss of match?", d.descriptionLabel.text);
		Assert.True(Exists("closeButton"));
		d.okButtonClicked();
		Run(0);
		Assert.Equal(GameConstants.Winner.AI, GameConstants.winner);
		Assert.True(Exists("KOMatchEndMenuManager(Clone)"));
		Assert.False(Exists("PauseMenu(Clone)"));
		p = Open<PauseMenuListener>(Pm);
		Run(0);
		// Restart must set the time scale back to 1 as well as reload the match level.
		p.RestartButtonClicked();
		Run(0);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Football_Match", Application.loadedLevelName);
	}

	[Fact]
	public void EndMenus()
	{
		PlaceMatchScene();
		// Each mode maps to its own end menu prefix. End is clicked twice before one OK, and
		// exactly one end menu must appear. Each menu is destroyed so the next round counts only
		// its own.
		foreach (var (m, menu) in new[] { (GameModeManager.GameMode.QUICK_MATCH, "Quick"), (GameModeManager.GameMode.TOURNAMENT, "KO"), (GameModeManager.GameMode.WORLDCUP, "WC") })
		{
			GameModeManager.mode = m;
			var q = Open<PauseMenuListener>(Pm);
			q.EndMatchButtonClicked();
			q.EndMatchButtonClicked();
			Get<AlertDialogManager>("AlertDialog(Clone)").okButtonClicked();
			Run(0);
			Assert.Equal(1, Count(menu + "MatchEndMenuManager(Clone)"));
			Object.Destroy(Find(menu + "MatchEndMenuManager(Clone)"));
		}
		var p = Open<PauseMenuListener>(Pm);
		Run(0);
		// Resuming between End and OK cancels the pending end, so confirming afterwards opens no
		// end menu. The mode is still WORLDCUP from the loop.
		p.EndMatchButtonClicked();
		p.ResumeButtonClicked();
		Run(0);
		Get<AlertDialogManager>("AlertDialog(Clone)").okButtonClicked();
		Run(0);
		Assert.False(Exists("WCMatchEndMenuManager(Clone)"));
	}

	[Fact]
	public void BreakTime()
	{
		PlaceMenuScene();
		Open(Brk);
		// The break dialog shows its ad after 0.5 s but by 0.7 s, pausing time. Closing it resumes
		// time and opens the round-up menu.
		Run(.5f);
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(Advertisement.shown);
		Run(.2f);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new[] { "video" }, Advertisement.shown);
		Get<RemoveBreakTimeVideoDialogListener>("Dialog").closeDialogButtonClicked();
		Run(0);
		Assert.True(Exists("RoundUpScoringMenu(Clone)"));
		Assert.False(Exists("RemoveBreakTimeVideoDialog(Clone)"));
		Assert.Equal(1, Time.timeScale);
		// After the remove-ads purchase the dialog goes away without stopping time.
		Open<RemoveBreakTimeVideoDialogListener>(Brk).InappPurchaseSuccessfull(GameConstants.INAPPKEY_REMOVEADS);
		Run(1);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Exists("RemoveBreakTimeVideoDialog(Clone)"));
		var ads = GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>();
		// After that purchase the pause state adds no ad, while the rewarded state still shows the
		// rewarded placement.
		AdConstants.currentState = AdConstants.States.OnPause;
		ads.ChangeState();
		Assert.Single(Advertisement.shown);
		AdConstants.currentState = AdConstants.States.OnRewarded;
		ads.ChangeState();
		Assert.Equal("rewardedVideo", Advertisement.shown.Last());
	}
}
