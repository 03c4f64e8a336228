/*
 * Exercises menu routing, the header, the shop, rewarded videos and the level map by placing the
 * menu scene, opening prefabs and reading back PlayerPrefs, GameConstants, UFE config and the
 * Advertisement recorder. Menu assigns MenuManager.state before opening the manager so the manager
 * sees it. Profile places the scene and opens the profile menu that the shop tests act on. H reads
 * the header through its static Share.
 */
using System.Linq;
using Xunit;
using UnityEngine;
using UnityEngine.Advertisements;
using Assets.Plugins.SmartLevelsMap.Scripts;
using Object = UnityEngine.Object;
using S = MenuManager.MenuState;

public class MenuTests : GameTest
{
	static HeaderMenuListener H { get { return HeaderMenuListener.Share; } }
	/// <summary>
	/// Single throws when there is no dialog or more than one, so an extra alert fails the test.
	/// </summary>
	static string Alert() { return Object.FindObjectsOfType<AlertDialogManager>().Single().descriptionLabel.text; }
	/// <summary>
	/// ShopBuy and Header compare the avatar by reference against entries 1 and 2 of this array.
	/// </summary>
	static Sprite Avatar(int i) { return BackgroundMusicController.instance.HeaderAvatar[i]; }

	static void Menu(S state)
	{
		MenuManager.state = state;
		Open("MenuManager");
		Run(0);
	}

	static UserProfileData Profile()
	{
		PlaceMenuScene();
		UserProfileData u = Open<UserProfileData>("Menus/PlayerProfileMenu");
		Run(0);
		return u;
	}

	[Fact]
	public void StartNewPlayer()
	{
		// With no stored name, MAIN_MENU is expected to route to the profile menu and the first
		// cutscene instead of the main menu, and the manager clone is expected to be gone.
		PlaceMenuScene();
		Menu(S.MAIN_MENU);
		Assert.True(Exists("PlayerProfileMenu(Clone)"));
		Assert.True(Exists("TimelineCutscene1(Clone)"));
		Assert.False(Exists("MainMenu(Clone)"));
		Assert.False(Exists("MenuManager(Clone)"));
	}

	[Fact]
	public void StartStates()
	{
		PlaceMenuScene();
		PlayerPrefs.SetString("playerName", "Ali");
		Menu(S.MAIN_MENU);
		Menu(S.MAP_MENU);
		// MAIN_MENU and MAP_MENU each leave a main menu and a manager clone, so there are two of
		// each.
		Assert.Equal(2, Count("MainMenu(Clone)"));
		Assert.Equal(2, Count("MenuManager(Clone)"));
		Assert.False(Exists("PlayerProfileMenu(Clone)"));
		// In the OnRewarded ad state, sudden death shows one "video" ad, and the world cup screen
		// adds a second.
		AdConstants.currentState = AdConstants.States.OnRewarded;
		Menu(S.SUDDEN_DEATH_MENU);
		Assert.True(Exists("SuddenDeathTournament(Clone)"));
		Assert.Equal(new[] { "video" }, Advertisement.shown);
		Menu(S.WORLDCUP_MENU);
		Assert.True(Exists("wcGroupStage(Clone)"));
		Assert.False(Exists("wcKnockOuts(Clone)"));
		Assert.Equal(2, Advertisement.shown.Count);
		// Setting wcknockoutMatch to 1 switches the world cup screen to the knockout prefab.
		GameConstants.wcknockoutMatch = 1;
		Menu(S.WORLDCUP_MENU);
		Assert.True(Exists("wcKnockOuts(Clone)"));
		Menu(S.VERSUS_MENU);
		Assert.True(Exists("VersusMenu3d(Clone)"));
		Assert.Equal(0, GameConstants.getCoins());
	}

	[Fact]
	public void Header()
	{
		GameConstants.updateCoins(50);
		PlayerPrefs.SetString("playerName", "Ali");
		// The header shows the stored coins and name and avatar 2 for player 16, and the name is
		// copied into character 16.
		GameConstants.saveCurrentPlayer(16);
		PlaceMenuScene();
		Run(0);
		Assert.Equal("50", H.coinsLabel.text);
		Assert.Equal("Ali", H.playerName.text);
		Assert.Equal("Ali", H.mainInputField.text);
		Assert.Equal("Ali", UFE.config.characters[16].characterName);
		Assert.Same(Avatar(2), H.PlayerAvatar.sprite);
		// Adding coins gives 100: 50 becomes 150 in storage and in the label.
		H.addCoinsButtonClicked();
		Assert.Equal(150, GameConstants.getCoins());
		Assert.Equal("150", H.coinsLabel.text);
		H.mainInputField.text = "Bo";
		H.LockInput(H.mainInputField);
		Assert.Equal("Bo", GameConstants.getPlayerName());
		// Empty input falls back to "You", which is written back into the field.
		H.mainInputField.text = "";
		H.LockInput(H.mainInputField);
		Assert.Equal("You", GameConstants.getPlayerName());
		Assert.Equal("You", H.mainInputField.text);
		H.settingsButtonClicked();
		H.updateProfileButtonClicked();
		// Home from Football_Match keeps that level loaded, while in VERSUS_MENU state it loads
		// MainMenu and resets the state to MAIN_MENU.
		Application.loadedLevelName = "Football_Match";
		H.homeButtonClicked();
		Run(0);
		Assert.True(Exists("SettingsMenu(Clone)"));
		Assert.True(Exists("PlayerProfileMenu(Clone)"));
		Assert.Equal("Football_Match", Application.loadedLevelName);
		MenuManager.state = S.VERSUS_MENU;
		H.homeButtonClicked();
		Run(0);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(S.MAIN_MENU, MenuManager.state);
	}

	[Fact]
	public void ShopBuy()
	{
		GameConstants.updateCoins(100);
		// Item button n maps to Player(13 + n) and locks[n - 1]: button 2 costs 70, leaving 30,
		// unlocks Player15 and removes only locks[1].
		UserProfileData u = Profile();
		Assert.True(GameConstants.isItemUnlocked("Player22"));
		u.ItemButtonClicked(Find("2"));
		Assert.True(u.buyButton.activeSelf);
		Assert.False(u.okButton.activeSelf);
		Assert.Equal("70", u.itemCost.text);
		GameObject lock1 = u.locks[1];
		u.unlockItem();
		Run(0);
		Assert.Equal(30, GameConstants.getCoins());
		Assert.Equal("30", H.coinsLabel.text);
		Assert.True(GameConstants.isItemUnlocked("Player15"));
		Assert.True(lock1 == null && u.locks[0] != null);
		Assert.Equal("bought successfully", u.status.text);
		Assert.True(u.okButton.activeSelf && !u.buyButton.activeSelf);
		// OK selects player 15 with avatar 1, clears the status by 0.9 and swaps the profile menu
		// for the main menu between 0.9 and 1.1.
		u.okBtnClicked();
		Assert.Equal(15, GameConstants.getCurrentPlayer());
		Assert.Same(Avatar(1), H.PlayerAvatar.sprite);
		Run(0.9f);
		Assert.Empty(u.status.text);
		Assert.True(Exists("PlayerProfileMenu(Clone)"));
		Run(0.2f);
		Assert.False(Exists("PlayerProfileMenu(Clone)"));
		Assert.True(Exists("MainMenu(Clone)"));
	}

	[Fact]
	public void ShopRules()
	{
		GameConstants.updateCoins(60);
		UserProfileData u = Profile();
		// Button 9 is already owned, so only OK shows. Button 2 fails with 60 coins and changes
		// nothing. Button 4 costs all 60 and unlocks Player17.
		u.ItemButtonClicked(Find("9"));
		Assert.True(u.okButton.activeSelf && !u.buyButton.activeSelf);
		u.ItemButtonClicked(Find("2"));
		u.unlockItem();
		Assert.Equal("not enough Coins", u.status.text);
		Assert.Equal(60, GameConstants.getCoins());
		Assert.False(GameConstants.isItemUnlocked("Player15"));
		u.ItemButtonClicked(Find("4"));
		u.unlockItem();
		Run(0);
		Assert.Equal(0, GameConstants.getCoins());
		Assert.True(GameConstants.isItemUnlocked("Player17"));
		Assert.True(u.locks[1] != null && u.locks[3] == null);
		// The set tabs are exclusive: each one activates one set object and animates only its own
		// button.
		u.activeSet2();
		Assert.True(u.Set2GameObject.activeSelf && !u.Set1GameObject.activeSelf && !u.Set3GameObject.activeSelf);
		Assert.True(u.professionalButton.animator.enabled && !u.amatuarButton.animator.enabled && !u.legendButton.animator.enabled);
		u.activeSet3();
		Assert.True(u.Set3GameObject.activeSelf && !u.Set2GameObject.activeSelf && u.legendButton.animator.enabled);
	}

	[Fact]
	public void TwoVideos()
	{
		UserProfileData u = Profile();
		u.ItemButtonClicked(Find("3"));
		u.WatchAddAlertDialog();
		Run(0);
		WatchAddAlertDialogEditePlayer d = WatchAddAlertDialogEditePlayer.Share;
		Assert.Equal("0/2 Videos Watched", d.statusLabel.text);
		// A click on button 9 while the video dialog is open leaves the selection at 3.
		u.ItemButtonClicked(Find("9"));
		Assert.Equal(3, u.buttonNumber);
		Assert.True(u.buyButton.activeSelf);
		d.WatchVideoClicked();
		Assert.Equal("1/2 Videos Watched", d.statusLabel.text);
		Assert.False(GameConstants.isItemUnlocked("Player16"));
		Assert.True(Exists("UnlockCharacterDialog(Clone)"));
		d.WatchVideoClicked();
		Run(0);
		Assert.Equal("2/2 Videos Watched", d.statusLabel.text);
		Assert.True(GameConstants.isItemUnlocked("Player16"));
		Assert.True(u.okButton.activeSelf && !u.buyButton.activeSelf);
		Assert.False(Exists("UnlockCharacterDialog(Clone)"));
		// The second finished video unlocks Player16, closes the dialog and clears the flag,
		// costing no coins.
		Assert.False(GameConstants.isUnlockCharacterDialog);
		Assert.Equal(0, GameConstants.getCoins());
		Assert.Equal(new[] { "rewardedVideo", "rewardedVideo" }, Advertisement.shown);
	}

	[Fact]
	public void VideoCoins()
	{
		PlaceMenuScene();
		Run(0);
		// A finished rewarded video grants 1000 coins and one alert whose text has a trailing
		// space.
		H.WatchVideoAdsClicked();
		Assert.Equal(1000, GameConstants.getCoins());
		Assert.Equal("1000", H.coinsLabel.text);
		Assert.Equal("You Got 1000 Coins ", Alert());
		Assert.Equal(new[] { "rewardedVideo" }, Advertisement.shown);
	}

	[Fact]
	public void VideoFails()
	{
		UserProfileData u = Profile();
		// Skipped videos grant nothing and show no alert but still count as shown (2 here). With
		// no video ready, nothing is shown and the alert reports it.
		Advertisement.result = ShowResult.Skipped;
		H.WatchVideoAdsClicked();
		Assert.False(Exists("AlertDialog(Clone)"));
		u.ItemButtonClicked(Find("3"));
		u.WatchAddAlertDialog();
		Run(0);
		WatchAddAlertDialogEditePlayer.Share.WatchVideoClicked();
		WatchAddAlertDialogEditePlayer.Share.Closed();
		Advertisement.videoReady = false;
		H.WatchVideoAdsClicked();
		Assert.Equal("No Video Available ", Alert());
		Assert.Equal(2, Advertisement.shown.Count);
		Assert.Equal(0, GameConstants.getCoins());
		Advertisement.videoReady = true;
		Advertisement.result = ShowResult.Finished;
		// With AdController opened, a finished video pays 1000, and its alert joins the earlier
		// one.
		Open("AdController");
		H.WatchVideoAdsClicked();
		Assert.Equal(1000, GameConstants.getCoins());
		Assert.Equal(2, Count("AlertDialog(Clone)"));
	}

	[Fact]
	public void MapPick()
	{
		PlaceMenuScene();
		Open("Menus/MapMenu");
		Run(0);
		// Tapping level 10 closes the map, enters map mode and sets enemy 10 with 2200 life points
		// and health 0.44. A later tap on 3 adds no versus menu and leaves MapLevelNo at 10.
		LevelsMap._instance.TapLevel(10);
		Run(0);
		Assert.False(Exists("MapMenu(Clone)"));
		Assert.Equal(GameMode.MapMode, UFE.gameMode);
		Assert.Equal(10, BridgeMapListener.currentLevelNumber);
		Assert.Equal(10, UFEBridgeScript.instance.enemyIndex);
		Assert.Equal(2200, UFE.config.characters[10].lifePoints);
		VersusMenuListener v = Object.FindObjectsOfType<VersusMenuListener>().Single();
		Assert.Equal(UFE.config.characters[10].characterName, v.player2Name.text);
		Assert.Equal(0.44f, v.enemyHealth.value, 3);
		LevelsMap._instance.TapLevel(3);
		Run(0);
		Assert.Equal(1, Count("VersusMenu(Clone)"));
		Assert.Equal(10, GameConstants.MapLevelNo);
	}

	[Fact]
	public void MapVideo()
	{
		PlaceMenuScene();
		Run(0);
		UFEBridgeScript.instance.GoToMapModeScreen();
		Run(0);
		Assert.Equal(GameModeManager.GameMode.MAP, GameModeManager.mode);
		// A video for level 4 gives it 3 stars and points the arrow at 5 and the marker at 4, with
		// no coins or alert.
		Find("MapMenu(Clone)").GetComponent<BridgeMapListener>().WatchVideoClicked(4);
		Assert.Equal(3, PlayerPrefs.GetInt("LEVEL_STARS_4"));
		Assert.Equal(5, PointNextLevel.Share.arrowLevel);
		Assert.Equal(4, LevelsMap._instance.markerLevel);
		Assert.False(GameConstants.LevelUnlockButton);
		Assert.Equal(0, GameConstants.getCoins());
		Assert.False(Exists("AlertDialog(Clone)"));
	}
}
