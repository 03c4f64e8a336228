/*
 * Break-time dialog that scales in over 0.6 s and then, after the same delay, sets the ad state to
 * OnHalfSummaryMenu and stops time. Closing it or a purchase spawns the round-up scoring menu.
 * OnDestroy sets timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class RemoveBreakTimeVideoDialogListener : MonoBehaviour {

	public GameObject alertBoxBody;

	// Use this for initialization
	void Awake () {
		// "ignoretimescale" lets the scale-in run even while time is stopped.
		iTween.ScaleFrom (alertBoxBody, iTween.Hash ("x", 0, "y", 0, "z",0,"Time", 0.6f,"ignoretimescale", true));
        // Invoke counts in scaled time, so the pause comes after the animation, while time is
        // still running.
        Invoke("pauseGame",0.6f);
	}
	
	void Start () {
	}

    void pauseGame()
    {
        GameObject UIManager = GameObject.FindGameObjectWithTag("UI");
        if (UIManager != null)
        {
            AdConstants.currentState = AdConstants.States.OnHalfSummaryMenu;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
        Time.timeScale = 0f;
    }

	public void closeDialogButtonClicked(){
        Instantiate(Resources.Load("SubMenus/RoundUpScoringMenu"));
        Destroy(gameObject.transform.parent.gameObject);
	}
    
	public void confirmPurchaseButtonClicked(){
	}

	public void InappPurchaseSuccessfull(string itemKey){
		
		// Only the remove-ads key turns ads off; any other key still leads to the scoring menu.
		if(itemKey.Equals(GameConstants.INAPPKEY_REMOVEADS)){
			GameConstants.turnOffAds ();
		}
        Instantiate(Resources.Load("SubMenus/RoundUpScoringMenu"));
        Destroy(transform.root.gameObject);
	}

    void OnDestroy()
    {
        Time.timeScale = 1;
    }

}
