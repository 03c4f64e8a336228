using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unlock dialog for the fighter of UserProfileData.Share.buttonNumber: two rewarded videos
/// unlock it (PluginCallBacksManager counts them in the "TotalAdds" flags).
/// </summary>
public class WatchAddAlertDialogEditePlayer : MonoBehaviour {

	public static WatchAddAlertDialogEditePlayer Share;
	public Text statusLabel;

	void Awake () {
		Share = this;
		// While the dialog is open the profile menu's item buttons ignore clicks.
		GameConstants.isUnlockCharacterDialog = true;
	}

	void Start () {
		UpdateStatus ();
	}

	public void WatchVideoClicked () {
		GameObject UIManager = GameObject.FindGameObjectWithTag ("UI");
		if (UIManager != null) {
			GameConstants.CharacterUnlockButton = true;
			AdConstants.currentState = AdConstants.States.OnRewarded;
			UIManager.GetComponent<AdController> ().ChangeState ();
		}
	}

	public void UpdateStatus () {
		string key = "TotalAdds" + UserProfileData.Share.buttonNumber;
		int watched = 0;
		if (GameConstants.isItemUnlocked (key)) {
			watched++;
		}
		if (GameConstants.isItemUnlocked2 (key, 2)) {
			watched++;
		}
		statusLabel.text = watched + "/2 Videos Watched";
	}

	public void Closed () {
		GameConstants.isUnlockCharacterDialog = false;
		// Without this the next coin video would count toward this fighter.
		GameConstants.CharacterUnlockButton = false;
		Destroy (transform.root.gameObject);
	}
}
