/*
 * Drives the header bar: on Start it loads the chosen team, fills the coins, name and avatar
 * widgets from GameConstants, and pushes the stored name into the UFE character config. Other
 * menus reach it through the static Share reference or by finding the "Header" tag, then call
 * updateCoins or ChangeAvatar after changing stored data. The button handlers open submenus, add
 * coins, go home or switch the ad controller to its rewarded state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HeaderMenuListener : MonoBehaviour {

	// label that shows coins.
	public Text coinsLabel;
	public Text playerName;
	public int PLayerAvatarNumber;

	public Image PlayerAvatar;
	public static HeaderMenuListener Share;
	public InputField mainInputField;
	public Text you;
	// Use this for initialization


	void Awake(){
		// Share holds the most recently woken header, so a new header replaces the old reference.
		Share=this;
	}
	void Start () {
		GameConstants.loadMySelectedTeam();
		// team1 must be set after loadMySelectedTeam so it reads the stored choice.
		ControllerScript.team1 = GameConstants.mySelectedTeam;
				
		
		//update coins.
		updateCoins();
		coinsLabel.text = string.Empty + GameConstants.getCoins();
		mainInputField.text = GameConstants.getPlayerName();
		playerName.text=GameConstants.getPlayerName().ToString();
		// The UFE character at the current player index takes the displayed name, so fights show
		// it.
		UFE.config.characters[GameConstants.getCurrentPlayer()].characterName=playerName.text;
		ChangeAvatar();
	}
		
	// Update is called once per frame
	void Update () {
	}

	public void ChangeAvatar(){

		// The stored player number is offset by 13, and the sprite array is zero-based; for
		// example, player 15 gives avatar number 2 and sprite index 1.
		PLayerAvatarNumber=(GameConstants.getCurrentPlayer())-13;
		Debug.Log ("number issss "+PLayerAvatarNumber);
		PlayerAvatar.sprite=BackgroundMusicController.instance.HeaderAvatar[PLayerAvatarNumber-1];
	}
	// update coins. 
	public void updateCoins()
	{
		// iTween animation.
		iTween.ScaleFrom(coinsLabel.gameObject, iTween.Hash("x", 0, "y", 0,"z",0, "Time", .6f,"ignoretimescale",true, "EaseType","easeOutBounce"));
		// The label first pops up from zero scale, then settles at full size; ignoretimescale
		// keeps it running while the game is paused.
		iTween.ScaleTo(coinsLabel.gameObject, iTween.Hash("x", 1, "y", 1,"z",1, "Time", .2f,"ignoretimescale",true, "EaseType","easeOutBounce","delay",0.05f));

		coinsLabel.text = string.Empty + GameConstants.getCoins();
		playerName.text=GameConstants.getPlayerName().ToString();
		UFE.config.characters[GameConstants.getCurrentPlayer()].characterName=playerName.text;
	}

	public void settingsButtonClicked()
	{
		Instantiate(Resources.Load("SubMenus/SettingsMenu"));
	}

	public void addCoinsButtonClicked()
	{
		// Each click adds 100 coins to the stored total, then refreshes the label.
		GameConstants.updateCoins(GameConstants.getCoins() + 100);
		updateCoins();
	}

	public void updateProfileButtonClicked()
	{
				
		Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
	}

	public void homeButtonClicked()
	{
		// go back to main menu unless already there or in the post custom menu.
		if (MenuManager.state != MenuManager.MenuState.MAIN_MENU && MenuManager.state != MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU)
		{
			MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			// The state is set before the scene loads so the main menu sees MAIN_MENU.
			ControllerScript.LoadMainMenuScene();
		}
	}

	public void enableHomeButton()
	{
	}

	public void disableHomeButton()
	{
	}

	public void enableSettingButton()
	{
	}

	public void disableSettingButton()
	{
	}
		public void moreGamesButtonClicked(){
		GameObject gameObject = GameObject.FindGameObjectWithTag("UI");
		if (gameObject != null) {
			// Both ad handlers set the rewarded state first, because ChangeState acts on
			// AdConstants.currentState.
			AdConstants.currentState=AdConstants.States.OnRewarded;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
	
		}
	}
	public void WatchVideoAdsClicked(){
		GameObject gameObject = GameObject.FindGameObjectWithTag("UI");
		if (gameObject != null) {
			AdConstants.currentState=AdConstants.States.OnRewarded;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
		
		}
	}

	public void LockInput(InputField input)
	{ 
		// A non-empty name is stored and saved to disk at once.
		if (input.text.Length > 0 && input.text!=string.Empty)
		{
			PlayerPrefs.SetString("playerName", input.text);
			PlayerPrefs.Save();
		}
		// An empty field falls back to "You", both in the stored preference and in the field.
		if (input.text == string.Empty)
		{
			Debug.Log("Main Input Empty");
			PlayerPrefs.SetString("playerName", "You");
			input.text = "You";
		}


		Debug.Log("yfyufuyf");
	}
}
