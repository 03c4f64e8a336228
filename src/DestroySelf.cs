using UnityEngine;

/// <summary>
/// Removes its own GameObject as soon as it starts, so a placed object never lasts past its first
/// frame.
/// </summary>
public class DestroySelf : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
