/*
 * Builds the pre-match versus screen. Awake removes any leftover stage, prepares both characters
 * through UFEBridgeScript and sets the enemy's life in map and knockout modes. It then fills four
 * sliders with health and gauge as fractions of 5000 and 2000. The player can spend coins on
 * health or gauge, change opponent, go back by game mode, or continue to a cutscene or the warm-up
 * menu. Each exit destroys this menu's root object.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersusMenuListener : MonoBehaviour {

	public Text player1Name;
	public Text player2Name;
	
	public GameObject instruction;
	public Text instructionText;

    public CharacterInfoEditor.CharacterInfo myInfo;
	
	public Slider  ownhealth;
	public Slider  enemyHealth;
	public Slider  ownGauge;
	public Slider  enemyGauge;
			
	public GameObject playerStage;

    void Start()
    {
        // Integer range gives 5, 6 or 7; the warm-up menu loads "Patch/Stage" with this number,
        // and 7 also selects the cutscene in nextMatchButtonClicked.
        GameConstants.RandomStage = UnityEngine.Random.Range(5, 8);
        UFEBridgeScript.instance.HeaderMenu.SetActive(true);
    }

    void Update () {
		player1Name.text = GameConstants.getPlayerName();
	}
	
	void Awake () {
		if (GameObject.FindGameObjectWithTag ("Stage") != null) {
			Destroy (GameObject.FindGameObjectWithTag("Stage"));
		}

		UFEBridgeScript.instance.setCameraToInitialPosition ();
		MenuManager.state = MenuManager.MenuState.VERSUS_MENU;

        if (UFE.gameMode == GameMode.KnockoutMode)
        {
        }
        else if (UFE.gameMode == GameMode.MapMode)
        {
            // Map levels cycle through twelve enemy indices, and a remainder of 0 (levels 12, 24,
            // ...) maps to 5 instead. Example: level 14 gives 2.
            UFEBridgeScript.instance.enemyIndex = GameConstants.MapLevelNo % 12;
            if (UFEBridgeScript.instance.enemyIndex == 0)
                UFEBridgeScript.instance.enemyIndex = 5;

            Debug.Log("Enemy Index:" + UFEBridgeScript.instance.enemyIndex);
        }
        else
        {
            UFEBridgeScript.instance.enemyIndex = 1;
        }
		// Both characters are cleared so selectMyPlayer and InstantiateEnemy assign them again;
		// the lines below read player1Character and need it set by then.
		UFE.config.player1Character = null;
		UFE.config.player2Character = null;
		UFEBridgeScript.instance.selectMyPlayer ();
		UFEBridgeScript.instance.InstantiateEnemy ();
		player2Name.text = UFEBridgeScript.instance.enemyName;

        UFE.config.player1Character.lifePoints = GameConstants.getHealth(GameConstants.getCurrentPlayer());
        UFE.config.player1Character.maxGaugePoints = GameConstants.getStamina(GameConstants.getCurrentPlayer());
        
        if(UFE.gameMode == GameMode.KnockoutMode)
		{
		}
		else if (UFE.gameMode == GameMode.MapMode)
		{
			
		}
		else {
			instructionText.text = "VERSUS MENU";
		}

        myInfo = UFE.config.player1Character;
        UFE.config.player1Character = myInfo;
		
        // Example: 2500 life points fill the health slider to 0.5.
        ownhealth.value = myInfo.lifePoints / 5000.0f;
        ownGauge.value = myInfo.maxGaugePoints / 2000.0f;
		
		if (UFE.gameMode == GameMode.MapMode)
		{
			// Enemy life grows by 120 per map level, so level 10 gives 2200.
			UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints = 1000+120*GameConstants.MapLevelNo;
		}
		else if (UFE.gameMode == GameMode.KnockoutMode)
        {
            // Knockout enemy life grows by 300 per match: match number 0 gives 1300, and 2 gives
            // 1900.
            UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints = 1000+300*(UFEGameConstants.getKnockoutMatchNumber()+1);
        }
        enemyHealth.value = UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints / 5000.0f;
        enemyGauge.value = UFE.config.characters[UFEBridgeScript.instance.enemyIndex].maxGaugePoints / 2000.0f;
    }
	
	public void backButtonClicked () {
        Debug.Log("/////////////////////backButtonClicked");
        // Only Versus, Knockout and Map modes navigate away and remove the tagged players; in any
        // other mode only this menu is destroyed.
        if (UFE.gameMode == GameMode.VersusMode)
        {
            UFEBridgeScript.instance.mainMenuCalled();
			Destroy(GameObject.FindGameObjectWithTag("Player1"));
			Destroy(GameObject.FindGameObjectWithTag("Player2"));
        }
        else if (UFE.gameMode == GameMode.KnockoutMode)
        {
            UFEBridgeScript.instance.GoToKnockoutModeScreen();
			Destroy(GameObject.FindGameObjectWithTag("Player1"));
			Destroy(GameObject.FindGameObjectWithTag("Player2"));
        }
		else if (UFE.gameMode == GameMode.MapMode)
		{
			UFEBridgeScript.instance.GoToMapModeScreen();
			Destroy(GameObject.FindGameObjectWithTag("Player1"));
			Destroy(GameObject.FindGameObjectWithTag("Player2"));
		}
        Destroy(transform.root.gameObject);
	}
	
	public void nextMatchButtonClicked () {


		GameObject admob = GameObject.FindGameObjectWithTag ("UI");
		if (admob) {
			// The ad state switches to OnBecomeActive only on the first pass, while isfirstTime is
			// still true, and only if an object tagged UI exists.
			if (GameConstants.isfirstTime == true) {
				AdConstants.currentState = AdConstants.States.OnBecomeActive;
				GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();
				GameConstants.isfirstTime = false;
			}
		}


         if(GameConstants.RandomStage == 7)
        {
            Instantiate(Resources.Load ("TimelineCutscene2"));//Cut scenes
        }
          else
        {
            Instantiate(Resources.Load ("SubMenus/WarmUpPlayersMenu"));
        }

        Destroy(transform.root.gameObject);
	}

	public void changeEnemyIndexUp () {
		UFEBridgeScript.instance.enemyChangeIndexUp ();
		player2Name.text = UFEBridgeScript.instance.enemyName;
	}
	
	public void changeEnemyIndexDown () {
		UFEBridgeScript.instance.enemyChangeIndexDown ();
		player2Name.text = UFEBridgeScript.instance.enemyName;
	}
	
	void randomEnemyCountry () {
		int value = Random.Range(1, ControllerScript.getArrayOfTeams().Length);
	}
    public void addHealth()
    {
        if (ownhealth.value < 1)
        {
            // 100 life points cost 50 coins, allowed only while life is below 5000.
            if (GameConstants.getCoins() >= 50 && UFE.config.player1Character.lifePoints < 5000)
            {
                UFE.config.player1Character.lifePoints += 100;
                GameConstants.setHealth(GameConstants.getCurrentPlayer(), UFE.config.player1Character.lifePoints);
                {
                    GameConstants.updateCoins(GameConstants.getCoins() - 50);
                    GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
                    ownhealth.value = myInfo.lifePoints / 5000.0f;
                }
            }
            else
            {
                // This branch runs both when coins are short and when life has reached 5000;
                // requiredCoins is the shortfall, so 30 coins gives 20.
                Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
				CoinsAlertDialog.requiredCoins = 50 - GameConstants.getCoins();
            }
        }
    }

    public void addPower()
    {
        if (ownGauge.value < 1)
        {
            // 20 gauge points cost 100 coins, allowed only below 2000; otherwise the coins dialog
            // opens with the shortfall to 100.
            if (GameConstants.getCoins() >= 100 && UFE.config.player1Character.maxGaugePoints < 2000)
            {
                UFE.config.player1Character.maxGaugePoints += 20;
                GameConstants.setStamina(GameConstants.getCurrentPlayer(), UFE.config.player1Character.maxGaugePoints);
                {
                    GameConstants.updateCoins(GameConstants.getCoins() - 100);
                    GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
                    ownGauge.value = myInfo.maxGaugePoints / 2000.0f;
                }
            }
            else
            {
                Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
				CoinsAlertDialog.requiredCoins = 100 - GameConstants.getCoins();
            }
        }
    }
}
