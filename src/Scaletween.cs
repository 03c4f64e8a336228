using UnityEngine;

public class Scaletween : MonoBehaviour {

	public float x,y,z,Delay,TimeCompletion;
	public string EaseType;
	public string loopType;

	// Use this for initialization
	void Start () {
		// Runs once at start; looping depends on the loopType string set in the Inspector.
		iTween.ScaleTo (gameObject, iTween.Hash ("x", x, "y", y, "z", z,"easeType",EaseType,"loopType",loopType,"delay",Delay, "time",TimeCompletion));


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
