using UnityEngine;
using UnityEngine.UI;
public class SuddenDeathTournamentScript : MonoBehaviour {
	public GameObject[] locked;
	public Text[] playerNames;
	public Text[] playerRank;
	public Text[] playerstatus;
	
	public Text message;
	
	public Text totalKOTeamsLabel;
	public Font bloodyFonts;
	public GameObject[] Players;
	public GameObject nextBtn;
	public Image[] PlayIcon;
	
	// Use this for initialization
	void Start () {
		
		UFEBridgeScript.instance.HeaderMenu.SetActive(false);
		// Match number n means n fights are won, so the next enemy is n + 1.
		UFEBridgeScript.instance.enemyIndex = UFEGameConstants.getKnockoutMatchNumber() + 1;
		Debug.Log("asd:"+UFEBridgeScript.instance.enemyIndex);
		totalKOTeamsLabel.text = string.Empty + UFEGameConstants.getKnockoutMatchNumber();
		// Below 8 the slots 0..n are opened, which includes the next fight; at 8 or more the first n,
		// the won ones, are opened, so locked and PlayIcon need at least n entries.
		if(UFEGameConstants.getKnockoutMatchNumber()<8)
		{
			// unlock won teams,
			for (int i = 0; i <= UFEGameConstants.getKnockoutMatchNumber(); i++)
			{
				locked[i].SetActive(false);
				PlayIcon[i].color = Color.white;
			}
		}
		else{
			for (int i = 0; i < UFEGameConstants.getKnockoutMatchNumber(); i++)
			{
				locked[i].SetActive(false);
				PlayIcon[i].color = Color.white;
			}
		}
		
		
		// show messages.
		if (UFEBridgeScript.instance.enemyIndex == 9)
		{
			message.text = "Congratulations!!! You knocked out all enemies.";
		}
		else if (UFEBridgeScript.instance.enemyIndex < 10)
		{
			message.text = "Knockout all enemies.";
		}
		else
		{
			message.text = "You are knocked out !!!";
		}
		
		Debug.Log("ko match:"+UFEGameConstants.getKnockoutMatchNumber());
		
		
		// Every row is filled from character index 1, so character 0 is never listed; rank counts
		// down, so with 8 players row 0 shows rank 8.
		if (UFEGameConstants.getKnockoutMatchNumber() <= Players.Length)
		{
			Debug.Log(Players.Length);
			for (int i = 0; i <= Players.Length - 1; i++)
			{
				playerNames[i].text = UFE.config.characters[i+1].characterName;
				playerRank[i].text = string.Empty + (Players.Length - i);
				
			}
			
			for (int i = 0; i <= Players.Length - 1; i++)
			{
				if (UFEGameConstants.getKnockoutMatchNumber() >= 0)
				{
					// Rows below the match number are won (K.O), the row equal to it is the next
					// fight, and the rest stay locked.
					if (i <UFEGameConstants.getKnockoutMatchNumber())
					{
						playerstatus[i].text = "K.O";
						playerstatus[i].fontSize = 25;
						playerstatus[i].color = Color.black;
					}
					else if(i == UFEGameConstants.getKnockoutMatchNumber())
					{
						playerstatus[i].fontSize = 25;
						playerstatus[i].color = Color.white;
						playerstatus[i].text = "Fight";
					}else{
						playerstatus[i].fontSize = 25;
						playerstatus[i].color = Color.white;
						playerstatus[i].text = "Locked";
					}
				}
			}
			
			
		}
		
		// These messages replace the ones set above, because they run last, with the same thresholds
		// of 9 and 10: the ladder runs to eight wins.
		if (UFEBridgeScript.instance.enemyIndex == 9)
		{
			message.text = "Congratulations!!!\n You knocked out all rivals.";
		}
		else if (UFEBridgeScript.instance.enemyIndex < 10)
		{
			message.text = "Knockout all enemies.";
		}
		else
		{
			message.text = "You are knocked out !!!";
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void backButtonClicked()
	{
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		Instantiate(Resources.Load("Menus/MainMenu"));
		Destroy(transform.root.gameObject);
	}
	
	public void nextButtonClicked()
	{
		// Under 8 wins the next fight starts; at 8 or more a dialog offers to restart.
		if(UFEGameConstants.getKnockoutMatchNumber()<8){
			Instantiate(Resources.Load("SubMenus/VersusMenu"));
			Destroy(transform.root.gameObject);
		}
		else
		{
			// The handler is taken off before it is added, so repeated clicks add it once.
			AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
			AlertDialogManager.AlertDialogConfirmButtonClicked += new
				AlertDialogManager.OnClickEvent (AlertDialogConfirmButtonClicked);
			AlertDialogManager.descriptionText = "you knockout all enemies, want to play again?";
			AlertDialogManager.enableCloseButton = true;
			AlertDialogManager.shouldShowCoinWidget = false;
			Instantiate (Resources.Load ("SubMenus/AlertDialog"));
		}
	}
	
	private void AlertDialogConfirmButtonClicked()
	{
		// Progress is reset to zero before going back to the main menu, so the ladder starts
		// fresh.
		UFEGameConstants.setKnockoutMatchNumber(0);
		restartSuddenDeathTournament ();
	}
	
	private void restartSuddenDeathTournament()
	{
		UFEBridgeScript.instance.mainMenuCalled();
		
		Destroy(transform.root.gameObject);
	}
}
