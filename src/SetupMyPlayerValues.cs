/*
 * Enables this object's Animator half a second after Start.
 */
using UnityEngine;

public class SetupMyPlayerValues : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("Updater", 0.5f);
	}

	private void Updater(){
		GetComponent<Animator> ().enabled = true;
	}
}
