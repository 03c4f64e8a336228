/*
 * Rotates this object once on Start toward the Inspector angles, using the given ease, loop, delay
 * and duration.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour {

	public float x,y,z,Delay,TimeCompletion;
	public string EaseType;
	public string loopType;




	// Use this for initialization
	void Start () {


		iTween.RotateTo (gameObject, iTween.Hash ("x", x, "y", y, "z", z, "easeType", EaseType, "loopType", loopType, "delay",Delay, "time",TimeCompletion ));
	
	}
	

}
