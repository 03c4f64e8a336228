/*
 * Runs the player profile menu: it shows the stored name, lets the user pick a character button,
 * and switches between OK and buy based on whether item "Player" plus button number plus 13 is
 * unlocked. Buying takes coins from GameConstants, removes the lock and refreshes the header. OK
 * saves the name and selected player, updates the header avatar, then returns to the main menu
 * after one second. Three button sets are shown one at a time.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UserProfileData : MonoBehaviour {

	// label to show name.
	public Text nameLabel;
	// label to show age.
	public Text ageLabel;
	// status of game like coins,unlocked etc.
	public Text status;
	public Text itemCost;

	public GameObject okButton;
	public GameObject buyButton;

	public GameObject PlayerPostion;

	public GameObject Player;
	private int indexOfTeam1 = 1;

	private string itemName;

	public int buttonNumber;

	public Material bg,ground;

	public GameObject[] locks;

	string name;
	int age;
	public GameObject Set1GameObject;
	public GameObject Set2GameObject;
	public GameObject Set3GameObject;
	public Button amatuarButton;
	public Button professionalButton;
	public Button legendButton;
	public enum customPlayerMenuState
	{
		NONE, 			// none
		SKIN_MENU,		// color name
		SHIRT_MENU,		// shirt menu.
		BAND_MENU,		// band menu.
		TROUSER_MENU,	// trouser menu
		BELT_MENU,		// belt menu
		HAIR_MENU,		// hair menu.
	};
	/// <summary>
	/// Static, so the current submenu state stays shared across instances and scene reloads.
	/// </summary>
	public static customPlayerMenuState customMenuState= customPlayerMenuState.NONE;
	public GameObject closeBtn;

	private string[] arrayOfTeamLogo;
	public static UserProfileData Share;
	private Transform mainCamera;
	private Vector3 camInit;
	private Vector3 camFace, camShirt, camLegs;
	// Use this for initialization
	void Awake(){
		Share=this;
	}
	void Start () {
		// show player name.
		nameLabel.text = GameConstants.getPlayerName();

		// display nothing, for now.
		status.text = string.Empty;
		buyButton.SetActive(false);
		okButton.SetActive(true);


		// Clearing the flag lets ItemButtonClicked respond again.
		GameConstants.isUnlockCharacterDialog = false;
		// unlock all limited items ( items with cost 0). 
		GameConstants.unlockLimitedItems();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	// listener for back button. opens main menu.
	public void backButtonClicked()
	{
		Instantiate(Resources.Load("Menus/MainMenu"));
		Destroy(transform.root.gameObject);
	}
	
	public void okBtnClicked()
	{
		// An empty label leaves the stored player name unchanged.
		name = nameLabel.text;

		if (nameLabel.text != string.Empty)
		{
			PlayerPrefs.SetString("playerName", name);
		}

		// tempPlayerName takes whatever name is stored after the step above.
		PlayerPrefs.SetString("tempPlayerName", GameConstants.getPlayerName());
		// save.
		PlayerPrefs.Save();

		if( GameObject.FindGameObjectWithTag("Header") != null )
		{
			// The header reloads coins and name from the saved preferences.
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
		}
		if(buttonNumber != 0){
			Debug.Log("///////////////////// "+buttonNumber);
			// A selected button n is stored as player n+13; button 0 means nothing was chosen, so
			// only the return runs.
			GameConstants.saveCurrentPlayer(buttonNumber+13);
			HeaderMenuListener.Share.ChangeAvatar();
			Invoke("backButtonClicked",1);

		}else if(buttonNumber==0){
			Invoke("backButtonClicked",1);
		}
	}




	public void ItemButtonClicked(GameObject buttonClicked)
	{
		// Character clicks are ignored while the unlock dialog flag is set.
		if (!GameConstants.isUnlockCharacterDialog) 
		{
			// The button's object name must be a number; int.Parse throws a FormatException
			// otherwise.
			buttonNumber = int.Parse(buttonClicked.name);
			// For example, button 2 checks item "Player15" and, if locked, shows itemPrice[1].
			if (GameConstants.isItemUnlocked("Player" + (buttonNumber + 13)))
			{

				buyButton.SetActive(false);
				okButton.SetActive(true);
			}
			else
			{
				// show unlock button.
				okButton.SetActive(false);
				buyButton.SetActive(true);
				// get item price.
				itemCost.text = string.Empty + GameConstants.itemPrice[buttonNumber - 1];
			}
		}

	}
	private void InstantiatePlayer(){
		GameObject instant = Instantiate(Resources.Load("Menus/PlayerMenu")) as GameObject;
		instant.transform.parent = transform.root.gameObject.transform;

		instant.transform.position= new Vector3(-268.6f,-161.28f,-65.28f);
		instant.transform.localScale= new Vector3(300f,300f,300f);
	}


	public void unlockItem()
	{
		// The price index is buttonNumber - 1, so a button named 0 would index -1.
		if (GameConstants.getCoins() >= GameConstants.itemPrice[buttonNumber - 1])
		{
			// updateCoins.
			GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.itemPrice[buttonNumber - 1]);
			// update coins.
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
			// unlock item.
			GameConstants.unlockItem("Player" + (buttonNumber + 13));

			// destroy lock.
			Destroy(locks[buttonNumber-1].gameObject);
			// show select and unlock button correctly.
			buyButton.SetActive(false);
			okButton.SetActive(true);
			// show success message.
			status.text = "bought successfully";
		}
		else
		{
			// show failure message.
			status.text = "not enough Coins";
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
		}

		// The success or failure text clears after half a second.
		Invoke("hideCoinStatusLabel", 0.5f);
	}






	private void hideCoinStatusLabel()
	{
		status.text = string.Empty;

	}

	public void selectPlayer()
	{
	}
	public void unlockItemThroughAdd(){
		Debug.Log(".............PPP");
		
		// Unlocks without charging coins, then refreshes the buttons from the stored state.
		GameConstants.unlockItem("Player" + (buttonNumber + 13));
		if (GameConstants.isItemUnlocked("Player" + (buttonNumber + 13)))
		{
					buyButton.SetActive(false);
					okButton.SetActive(true);
		}
		else
		{
					// show unlock button.
						okButton.SetActive(false);
						buyButton.SetActive(true);
						// get item price.
						itemCost.text = string.Empty + GameConstants.itemPrice[buttonNumber - 1];
		}
	}
	public void WatchAddAlertDialog(){
		Instantiate(Resources.Load("SubMenus/UnlockCharacterDialog"));

	}


	/// <summary>
	/// Each set method turns on the animator of one tier button and shows only its matching set.
	/// </summary>
	public void activeSet1(){
		amatuarButton.animator.enabled=true;
		professionalButton.animator.enabled=false;
		legendButton.animator.enabled=false;
		Set1GameObject.SetActive(true);
		Set2GameObject.SetActive(false);
		Set3GameObject.SetActive(false);
	}

	public void activeSet2(){
		amatuarButton.animator.enabled=false;
		professionalButton.animator.enabled=true;
		legendButton.animator.enabled=false;
		Set1GameObject.SetActive(false);
		Set2GameObject.SetActive(true);
		Set3GameObject.SetActive(false);
	}
	public void activeSet3(){
		amatuarButton.animator.enabled=false;
		professionalButton.animator.enabled=false;
		legendButton.animator.enabled=true;
		Set1GameObject.SetActive(false);
		Set2GameObject.SetActive(false);
		Set3GameObject.SetActive(true);
	}




}
