/*
 * Slides a side menu in and out with iTween. While the menu is open it pauses the game by setting
 * Time.timeScale to 0, and in the Football_Match scene it hides the tagged joystick. The tweens
 * ignore time scale, so they still run while paused. The extra buttons appear only after the
 * opening slide ends, through the oncomplete callback, and are hidden again on close.
 */
using UnityEngine;

public class MoreGamesSlidingMenuManager : MonoBehaviour {
	public GameObject slidingBackground;
	public GameObject transparentBackgroudImage;
	public GameObject facebookButton;
	public GameObject rateUsButton;
	
	private bool isMenuOpen;

	private GameObject joystick;

		void Awake () {
		Debug.Log ("--->>> " + Application.loadedLevelName);
		if (Application.loadedLevelName.Equals ("Football_Match")) {

		
			joystick = GameObject.FindGameObjectWithTag("MobileJoystick");
		} 

		facebookButton.SetActive (false);
		rateUsButton.SetActive (false);
		// Starting in the closed state also sets timeScale to 1 and, in the match scene, turns the
		// joystick on.
		closeSlidingMenu (true);
	}

	// Use this for initialization
	void Start () {
		
	}
	
	public void knobArrowButtonClicked () {
		if (isMenuOpen) {
			closeSlidingMenu(true);
		} else {
			openSlidingMenu(true);
		}
	}

	public void facebookButtonClicked () {
	}

	public void rateusButtonClicked () {
		ControllerScript.userHasRatedApp();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.basketball.league");
	}

	void openSlidingMenu (bool animated) {
		Time.timeScale = 0;
		isMenuOpen = true;
		transparentBackgroudImage.SetActive (true);
		float time = 0.7f;
		if (!animated) {
			time = 0;
		}
		// oncomplete calls displayOtherButtons on this object once the 0.7 s slide ends, or
		// straight away when the move is not animated.
		iTween.MoveTo (slidingBackground, iTween.Hash ("x", 28.18f, "y", 0, "z", 0, "Time", time, "isLocal", true, "EaseType", "easeOutBounce", "oncomplete", "displayOtherButtons", "oncompletetarget", this.gameObject, "ignoretimescale", true));

		if (Application.loadedLevelName.Equals ("Football_Match")) {
			// joystick is assigned in Awake only for this scene, which is why each use repeats the
			// same scene check.
			joystick.SetActive(false);
		}
	}

	void closeSlidingMenu (bool animated) {
		Time.timeScale = 1;
		isMenuOpen = false;
		transparentBackgroudImage.SetActive (false);
		facebookButton.SetActive (false);
		rateUsButton.SetActive (false);
		float time = 0.7f;
		if (!animated) {
			time = 0;
		}
		iTween.MoveTo (slidingBackground, iTween.Hash ("x", -334.9f, "y", 0, "z", 0, "Time", time, "isLocal", true, "EaseType", "easeOutBounce", "ignoretimescale", true));

		if (Application.loadedLevelName.Equals ("Football_Match")) {
			joystick.SetActive(true);
		}
	
	}

	void displayOtherButtons () {
		facebookButton.SetActive(true);
		rateUsButton.SetActive (true);
		iTween.ScaleFrom (facebookButton, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 0.6f, "isLocal", true, "ignoretimescale", true));
		iTween.ScaleFrom (rateUsButton, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 0.6f, "isLocal", true, "ignoretimescale", true));
	}

	void onDestroy () {
		if (Application.loadedLevelName.Equals ("Football_Match")) {
			joystick.SetActive(true);
		}

	}
}
