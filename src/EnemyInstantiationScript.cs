/*
 * Loads an opponent prefab chosen by ControllerScript.team2 from Resources, attaches it under this
 * object with a fixed scale, offset and rotation, then starts its idle animation.
 */
using UnityEngine;

public class EnemyInstantiationScript : MonoBehaviour 
{

	// Use this for initialization
	void Awake () 
	{
		// instantiate game object
		GameObject instance = Instantiate (Resources.Load ("Prefabs/Opponents/Opponent_" + ControllerScript.team2)) as GameObject;

		instance.name= "mixamorig:Hips";
		instance.transform.parent = gameObject.transform;

		// place it above gameobject  
		instance.transform.localScale=new Vector3(.8372937f,.8372937f,.8372937f);
		instance.transform.localPosition = new Vector3(0f,1.142179f,0f);
		instance.transform.eulerAngles=new Vector3(0f,0.0001f,0f);

		// SendMessage runs playIdleAnimation on every script on this object, after the child
		// exists.
		gameObject.SendMessage("playIdleAnimation");

	}

}
