using UnityEngine;
using UnityEngine.UI;

public class StadiumSelectMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Hands off to the fight flow and then removes the whole stadium menu.
	/// </summary>
	public void fightButtonClicked(){
        UFEBridgeScript.instance.fightMenuCalled();
        Destroy (transform.root.gameObject);
	}
}
