using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a message that must be put in the static descriptionText before the prefab is created.
/// </summary>
public class NoVideoAlertDialogManager : MonoBehaviour {

	public static string descriptionText;
	public Text description;
	
	// Use this for initialization
	void Start () {
		// The text is read only once, so later changes are not shown.
		description.text = descriptionText;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void okButtonClicked(){
		Destroy(transform.root.gameObject);
	}
}
