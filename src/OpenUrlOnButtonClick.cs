using UnityEngine;

/// <summary>
/// Opens the store page for the package id in androidURL; appleId is never read.
/// </summary>
public class OpenUrlOnButtonClick : MonoBehaviour {
	
	public string appleId;
	public string androidURL;
    /// <summary>
    /// To be added as a component onto a button that you wish to have open a URL when clicked.
    /// </summary>
	void OnClick () { Application.OpenURL("https://play.google.com/store/apps/details?id=" + androidURL); }
}
