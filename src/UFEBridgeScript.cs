using UnityEngine;

/// <summary>
/// Bridge between the menus and UFE: picks the fighters, switches scenes and records the winner
/// of each fight. The first instance survives scene loads; any later copy destroys its own
/// GameObject.
/// </summary>
public class UFEBridgeScript : MonoBehaviour {

	public static UFEBridgeScript instance;

	public GameObject HeaderMenu;
	// opponent character, 1 to 13; characters 14 and up are the player's fighters.
	public int enemyIndex;
	public string enemyName;
	public string winnerName;

	private Vector3 cameraPosition;
	private Quaternion cameraRotation = Quaternion.identity;

	void Awake () {
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (this.gameObject);
			// Remembered so the versus menu can put the camera back after a cutscene.
			if (Camera.main != null) {
				cameraPosition = Camera.main.transform.position;
				cameraRotation = Camera.main.transform.rotation;
			}
		} else {
			Destroy (this.gameObject);
		}
	}

	void OnEnable () {
		// Only the kept instance listens, so a copy about to be destroyed does not count a win.
		if (instance == this) {
			UFE.OnFightEnds += fightEnds;
		}
	}

	void OnDisable () {
		UFE.OnFightEnds -= fightEnds;
	}

	/// <summary>
	/// Keeps the winner's name for KnockoutManager; a knockout win of the player's fighter adds
	/// one to the knockout match number.
	/// </summary>
	void fightEnds (CharacterInfoEditor.CharacterInfo winner, CharacterInfoEditor.CharacterInfo loser) {
		winnerName = winner.characterName;
		if (UFE.gameMode == GameMode.KnockoutMode && winner == UFE.config.player1Character) {
			UFEGameConstants.setKnockoutMatchNumber (UFEGameConstants.getKnockoutMatchNumber () + 1);
		}
	}

	public void selectMyPlayer () {
		UFE.config.player1Character = UFE.config.characters [GameConstants.getCurrentPlayer ()];
		GameObject player = new GameObject (UFE.config.player1Character.characterName);
		player.tag = "Player1";
	}

	/// <summary>
	/// Replaces the Player2 object with one for character enemyIndex. The old one is untagged
	/// first, as Destroy only takes effect at the end of the frame.
	/// </summary>
	public void InstantiateEnemy () {
		GameObject oldEnemy = GameObject.FindGameObjectWithTag ("Player2");
		if (oldEnemy != null) {
			oldEnemy.tag = "Untagged";
			Destroy (oldEnemy);
		}
		enemyName = UFE.config.characters [enemyIndex].characterName;
		GameObject enemy = new GameObject (enemyName);
		enemy.tag = "Player2";
	}

	public void selectEnemy () {
		UFE.config.player2Character = UFE.config.characters [enemyIndex];
	}

	public void enemyChangeIndexUp () {
		enemyIndex++;
		if (enemyIndex < 1 || enemyIndex > 13) {
			enemyIndex = 1;
		}
		InstantiateEnemy ();
	}

	public void enemyChangeIndexDown () {
		enemyIndex--;
		if (enemyIndex < 1 || enemyIndex > 13) {
			enemyIndex = 13;
		}
		InstantiateEnemy ();
	}

	public void fightMenuCalled () {
		MenuManager.state = MenuManager.MenuState.FIGHT_MENU;
		ControllerScript.LoadGamePlayScene ();
	}

	public void mainMenuCalled () {
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		ControllerScript.LoadMainMenuScene ();
	}

	// MenuManager.Start opens the knockout ladder in the menu scene.
	public void GoToKnockoutModeScreen () {
		UFE.gameMode = GameMode.KnockoutMode;
		GameModeManager.mode = GameModeManager.GameMode.SUDDEN_DEATH;
		MenuManager.state = MenuManager.MenuState.SUDDEN_DEATH_MENU;
		ControllerScript.LoadMainMenuScene ();
	}

	public void GoToMapModeScreen () {
		UFE.gameMode = GameMode.MapMode;
		GameModeManager.mode = GameModeManager.GameMode.MAP;
		MenuManager.state = MenuManager.MenuState.MAP_MENU;
		Instantiate (Resources.Load ("Menus/MapMenu"));
	}

	public void setCameraToInitialPosition () {
		if (Camera.main != null) {
			Camera.main.transform.position = cameraPosition;
			Camera.main.transform.rotation = cameraRotation;
		}
	}
}
