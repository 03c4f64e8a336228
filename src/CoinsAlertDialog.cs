using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Popup that shows how many coins are needed; callers set the static requiredCoins before creating
/// it, because Start reads it once.
/// </summary>
public class CoinsAlertDialog : MonoBehaviour {
	// label that shows required coins
	public static int requiredCoins;
	public Text requiredCoinsLabel;

	// Use this for initialization
	void Start () 
	{
		// show required coins
		requiredCoinsLabel.text = string.Empty + requiredCoins;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void WatchVideoAdsClicked(){
		GameObject gameObject = GameObject.FindGameObjectWithTag("UI");
		if (gameObject != null) {
			AdConstants.currentState=AdConstants.States.OnRewarded;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
		
		}
		// The dialog closes even when no ad controller is found.
		Destroy(transform.root.gameObject);
	}

	public void exitButton()
	{
		Destroy(transform.root.gameObject);
	}

	

}
