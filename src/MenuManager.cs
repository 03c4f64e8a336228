/*
 * At Start, reads the static menu state and instantiates the matching menu prefab from Resources.
 * Because the state is static, a value set before a scene load is still there when the next
 * scene's Start runs. MAIN_MENU and every state without its own branch take the same path. With no
 * saved player name, that path shows the profile menu and destroys this object's root. Otherwise
 * it loads the cutscene and the main menu. The sudden death and world cup branches also switch
 * AdController to OnMainMenu when a "UI"-tagged object exists.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {


	/// <summary>
	/// This starts as MAIN_MENU, the enum's zero value, until something assigns it.
	/// </summary>
	public static MenuState state;

    public static SubMenuState subState;
    public enum MenuState {
        MAIN_MENU,
        LANGUAGE_MENU,
		PLAYER_CUSTOM_MENU,
        PLAYER_GYM_MENU,
		PLAYER_POSTCUSTOM_MENU,
		INSUFFICIENT_COIN_MENU,
		MAP_MENU,
		FIGHT_MENU,
		TOURNAMENT_MENU,
		SUDDEN_DEATH_MENU,
		VERSUS_MENU,
		CUSTOMIZE_MENU,
		WORLDCUP_MENU,
		SELECTION_MENU,
		WCKNOCKOUTS,
		CAREER_MENU,
	}


    public enum SubMenuState
    {
        VERSUS,
        MAIN_MENU,
        CUSTOM_PLAYER,
        POST_CUSTOM,
        STORE,
        GYM
    }


    void Start()
    {
        Debug.Log("...........................menu cut scene1");
        if (state == MenuState.MAIN_MENU)
        {
            Debug.Log("...........................menu cut scene1");
            if (GameConstants.getPlayerName() == string.Empty)
            {//PROFILE MENU
				// The prefab held by BackgroundMusicController is used when set; only the
				// Resources fallback also spawns the cutscene.
				if (BackgroundMusicController.instance.PlayerProfileMenu != null) {
					Instantiate (BackgroundMusicController.instance.PlayerProfileMenu);
				} else {
					Debug.Log("...........................menu cut scene1");
					Instantiate (Resources.Load ("Menus/PlayerProfileMenu"));
					Instantiate (Resources.Load ("TimelineCutscene1"));
				}
                // The profile path removes this object's whole root hierarchy, while the main-menu
                // path keeps it.
                Destroy(transform.root.gameObject);
            }
            else
            {
                Instantiate(Resources.Load("TimelineCutscene1"));
                Instantiate(Resources.Load("Menus/MainMenu"));
            }

            
           
        }else if (state == MenuState.SUDDEN_DEATH_MENU)
        {
            Instantiate(Resources.Load("Menus/SuddenDeathTournament"));

            GameObject UIManager = GameObject.FindGameObjectWithTag("UI");
            if (UIManager != null)
            {
                AdConstants.currentState = AdConstants.States.OnMainMenu;
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
            }
        }else if(state == MenuState.WORLDCUP_MENU)
        {
            // A wcknockoutMatch of 0 opens the group stage; any other value opens the knockouts.
            if (GameConstants.wcknockoutMatch == 0)
            {
                Instantiate(Resources.Load("Menus/wcGroupStage"));
            }
            else {
                Instantiate(Resources.Load("Menus/wcKnockOuts"));
            }

            GameObject UIManager = GameObject.FindGameObjectWithTag("UI");
            if (UIManager != null)
            {
                AdConstants.currentState = AdConstants.States.OnMainMenu;
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
            }
        }else if(state == MenuState.PLAYER_POSTCUSTOM_MENU)
        {
            Instantiate(Resources.Load("Menus/PostCustomizationMenu"));
        }else if(state == MenuState.PLAYER_GYM_MENU)
        {
            Instantiate(Resources.Load("Menus/PlayerGymMenu"));
        }else if(state == MenuState.CAREER_MENU)
        {
            Instantiate(Resources.Load("Menus/CareerMenu"));
        }else if(state == MenuState.VERSUS_MENU)
        {
            Instantiate(Resources.Load("SubMenus/VersusMenu3d"));
        }else if(state == MenuState.WCKNOCKOUTS)
        {
            Instantiate(Resources.Load("Menus/wcKnockOuts"));
        }else if(state == MenuState.LANGUAGE_MENU)
        {
			if (BackgroundMusicController.instance.PlayerProfileMenu != null) {
				Instantiate (BackgroundMusicController.instance.PlayerProfileMenu);
			} else {
				Instantiate (Resources.Load ("Menus/PlayerProfileMenu"));
			}
        }
        else
        {
            // This branch handles the states with no branch of their own, such as MAP_MENU,
            // FIGHT_MENU and TOURNAMENT_MENU. It repeats the main-menu logic, but in the fallback
            // it spawns the cutscene before the profile menu.
            if (GameConstants.getPlayerName() == string.Empty)
            {//PROFILE MENU
				if (BackgroundMusicController.instance.PlayerProfileMenu != null) {
					Instantiate (BackgroundMusicController.instance.PlayerProfileMenu);
				} else {
					Debug.Log("...........................menu cut scene1");
					Instantiate (Resources.Load ("TimelineCutscene1"));
					Instantiate (Resources.Load ("Menus/PlayerProfileMenu"));
				}
                Destroy(transform.root.gameObject);
            }
            else {
                Debug.Log("...........................menu cut scene1");
                Instantiate(Resources.Load("TimelineCutscene1"));
                Instantiate(Resources.Load("Menus/MainMenu"));
            }
        }
    }


}
