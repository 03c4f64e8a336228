/*
 * Sets up the knockout result buttons in Start by comparing the winner's name with the player's
 * name and checking the enemy index. Next level sets a new enemy index and reopens the knockout
 * screen. Quit returns to the main menu.
 */
using UnityEngine;

public class KnockoutManager : MonoBehaviour {

	public GameObject resumeBtn, quitBtn, nextLevelBtn;

	// Use this for initialization
	void Start () {
        if (UFEBridgeScript.instance.winnerName != GameConstants.getPlayerName())
        {
            nextLevelBtn.SetActive(false);
        }
        else 
        {
            // Enemy index 4 is treated as the last opponent, so winning against it shows quit
            // instead of next level.
            if (UFEBridgeScript.instance.enemyIndex != 4)
            {
                nextLevelBtn.SetActive(true);
                quitBtn.SetActive(false);
            }
            else
            {
                nextLevelBtn.SetActive(false);
                quitBtn.SetActive(true);//(Well done. You won the KnockOut mode)
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void restartBtnClicked()
	{
	}

	public void playNextLevelBtnClicked()
	{
		UFEBridgeScript.instance.enemyIndex = UFEGameConstants.getKnockoutMatchNumber();

		UFEBridgeScript.instance.GoToKnockoutModeScreen();
    }

	public void quitBtnClicked()
	{
        UFEBridgeScript.instance.mainMenuCalled();
        Destroy(transform.root.gameObject);
	}
}
