/*
 * At Start, activates one of three mode panels according to the static GameModeManager.mode. Any
 * other mode leaves every panel as it was set in the scene.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour {

    public GameObject quickMode;
    public GameObject tournamentMode;
    public GameObject worldCupMode;

	// Use this for initialization
	void Start () {
        if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH)
        {
            tournamentMode.SetActive(false);
            quickMode.SetActive(true);
            worldCupMode.SetActive(false);

        }
        else if (GameModeManager.mode == GameModeManager.GameMode.SUDDEN_DEATH)
        {
            // SUDDEN_DEATH shows the tournament panel, not a panel of its own.
            tournamentMode.SetActive(true);
            quickMode.SetActive(false);
            worldCupMode.SetActive(false);

        }else if (GameModeManager.mode == GameModeManager.GameMode.WORLDCUP)
        {
            worldCupMode.SetActive(true);
            quickMode.SetActive(false);
            tournamentMode.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
