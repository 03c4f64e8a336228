/*
 * Shows a modal alert whose text is read from static fields set before the prefab is created,
 * bounces the box in, and runs the static confirm event's handlers on OK. Both buttons then clear
 * the handlers and destroy the dialog's root object.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlertDialogManager : MonoBehaviour {
	public static string descriptionText = null;
	public static string coinText;
    public Text descriptionLabel;

	public delegate void OnClickEvent ();	
	public static event OnClickEvent AlertDialogConfirmButtonClicked;
    public GameObject closeButton;
	public static bool enableCloseButton = false;
	public GameObject alertBoxBody;
	public static bool shouldShowCoinWidget = false;

    void Awake () {
        // The close button survives only if enableCloseButton was set true first; this class never
        // resets the flag.
        if (enableCloseButton == false)
        {
            Destroy(closeButton);
        }
        descriptionLabel.text = descriptionText;
		iTween.ScaleFrom (alertBoxBody, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
    }

    public void closeButtonClicked () {
		AlertDialogConfirmButtonClicked = null; 
        Destroy(transform.root.gameObject);
    }

	public void okButtonClicked () {
		Debug.Log ("ok button taped on alertbox");
		if (AlertDialogConfirmButtonClicked != null) {
			AlertDialogConfirmButtonClicked ();
		}
		// As on closing, the handlers are dropped so they do not run on a later dialog.
		AlertDialogConfirmButtonClicked = null;
        Destroy(transform.root.gameObject);
	}
}
