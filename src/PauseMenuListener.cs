/*
 * Pause menu for a running match. Awake swaps the crowd sound for background music. Start stops
 * time, hides the "GameController"-tagged controls and tells AdController the game is paused.
 * Resume reverses these steps and destroys the menu's root. Ending the match goes through an alert
 * dialog whose confirm event leads to QuitMatchConfirm. That method records an AI win, spawns the
 * current mode's match-end menu and removes itself. Restart restores time and reloads the gameplay
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenuListener : MonoBehaviour
{

    public GameObject pauseBody;

    void Start()
    {
        UFE.DisableCanvasScaler();
        // timeScale 0 stops scaled time for the whole game until it is set back to 1.
        Time.timeScale = 0f;
        if (GameObject.FindGameObjectWithTag("GameController") != null)
        {
            // The controls are cached in a static field because, once inactive,
            // FindGameObjectWithTag can no longer find them; ResumeButtonClicked uses this
            // reference to show them again.
            GameConstants.CFButtons = GameObject.FindGameObjectWithTag("GameController");
            GameConstants.CFButtons.SetActive(false);
        }
        GameObject UIManager = GameObject.FindGameObjectWithTag("UI");
        if (UIManager != null)
        {
            AdConstants.currentState = AdConstants.States.OnPause;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
    }

    void Awake()
    {
        SoundEffectManager.instance.stopCrowdSoundBG();
        BackgroundMusicController.instance.play();
    }
    public void ResumeButtonClicked()
    {
                    SoundEffectManager.instance.playCrowdSoundBG();

        BackgroundMusicController.instance.stop();
        Time.timeScale = 1f;
        GameConstants.CFButtons.SetActive(true);
        Destroy(transform.root.gameObject);

    }
    public void EndMatchButtonClicked()
    {

        // The confirm dialog is set up through static fields. Its confirm event leads to
        // QuitMatchConfirm; the handler is taken off first so that repeated clicks add it once.
        AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
        AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
        AlertDialogManager.descriptionText = "quitting match will result in loss of match?";
        AlertDialogManager.enableCloseButton = true;
        AlertDialogManager.shouldShowCoinWidget = false;
        Instantiate(Resources.Load("SubMenus/AlertDialog"));

    }

    public void RestartButtonClicked()
    {

        // timeScale is global and persists across scene loads, so it must be restored before the
        // gameplay scene loads.
        Time.timeScale = 1f;
        ControllerScript.LoadGamePlayScene();

    }

    void QuitMatchConfirm()
    {
        // Quitting counts as a loss: the winner is set to AI before the end menu is spawned.
        GameConstants.winner = GameConstants.Winner.AI;
        if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH)
        {
            Instantiate(Resources.Load("SubMenus/QuickMatchEndMenuManager"));
        }
        else if (GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT)
        {
            // Tournament and sudden death share the knockout end menu.
            Instantiate(Resources.Load("SubMenus/KOMatchEndMenuManager"));
        }
        else if (GameModeManager.mode == GameModeManager.GameMode.WORLDCUP)
        {
            Instantiate(Resources.Load("SubMenus/WCMatchEndMenuManager"));
        }
        else if (GameModeManager.mode == GameModeManager.GameMode.SUDDEN_DEATH)
        {
            Instantiate(Resources.Load("SubMenus/KOMatchEndMenuManager"));
        }
        // Destroy takes effect only at the end of the frame, so the handler is removed right away
        // here.
        OnDestroy();//unregister from delegates before destroy instance of this class
        Destroy(transform.root.gameObject);

    }

    void AlertDialogConfirmButtonClicked(){
        Debug.Log("onclick Event recieved in button listener");
        QuitMatchConfirm();
    }

    void OnDestroy()
    {
        //unregister for delegates to avoid calling of delegates on destreoyed(nonexist) classes.
        AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
    }

    public void MoreGamesButtonClicked()
    {
        GameObject UIManager = GameObject.FindGameObjectWithTag("UI");
        if (UIManager != null)
        {
            AdConstants.currentState = AdConstants.States.OnMoreGames;
            // This uses the object it just found, unlike Start, which searches for the tag again.
            UIManager.GetComponent<AdController>().ChangeState();
        }
    }
}
