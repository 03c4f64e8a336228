/*
 * Shows screen-wide damage overlays through a single instance reached by the static instance
 * property. A blood overlay for either fighter appears 0.2 seconds after its display call, fades
 * to half alpha over 0.7 seconds, then iTween's completion callback snaps it back to zero alpha
 * and hides it. The low-power overlay is switched on and off directly.
 */
using UnityEngine;

public class InGameEffectsMenuManager : MonoBehaviour 
{
	public GameObject ownPlayerBlood;
	public GameObject opponentPlayerBlood;
	public GameObject ownPlayerLowPowerBlood;



	/// <summary>
	/// Variables
	/// </summary>
	private static InGameEffectsMenuManager mInstance = null;
	
	public static InGameEffectsMenuManager instance
	{
		get
		{
			return mInstance;
		}
	}

	public void Awake()
	{
		// if null.
		if (mInstance == null)
		{
			// The first instance wins; any later copy destroys its own object, so instance keeps
			// pointing at the first.
			mInstance = this;
		}
		// otherwise destroy.
		else
		{
			Debug.Log("DESTROY");
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start () {
	
	}

	public void displayOwnPlayerBoold()
	{
		// Invoke calls the method by name, so renaming showOwnPlayerBoold needs this string
		// changed too.
		Invoke ("showOwnPlayerBoold", 0.2f);
	}
	private void showOwnPlayerBoold()
	{
		ownPlayerBlood.SetActive (true);
		// oncomplete calls hideOwnPlayerBoold by name on this object when the fade ends.
		iTween.FadeTo(ownPlayerBlood, iTween.Hash("alpha", .5f,"Time",.7f
                                              ,"oncompletetarget", gameObject, "oncomplete", "hideOwnPlayerBoold"));

	}

	private void hideOwnPlayerBoold()
	{
		// Alpha is reset to zero instantly before hiding, so the next show starts from clear.
		iTween.FadeTo(ownPlayerBlood, iTween.Hash("alpha", 0,"Time",0f));
		ownPlayerBlood.SetActive (false);

	}



	public void displayOpponentPlayerBoold()
	{
		Invoke ("showOpponentPlayerBoold", 0.2f);
	}
	private void showOpponentPlayerBoold()
	{
		opponentPlayerBlood.SetActive (true);
		iTween.FadeTo(opponentPlayerBlood, iTween.Hash("alpha", .5f,"Time",.7f
		                                               ,"oncompletetarget", gameObject, "oncomplete", "hideOpponentPlayerBoold"));
		
	}
	
	private void hideOpponentPlayerBoold()
	{
		iTween.FadeTo(opponentPlayerBlood, iTween.Hash("alpha", 0,"Time",0f));
		opponentPlayerBlood.SetActive (false);
		
	}


	public void displayOwnLowPowerSprite()
	{
		ownPlayerLowPowerBlood.SetActive (true);
	}
	public void hideOwnLowPowerSprite()
	{
		ownPlayerLowPowerBlood.SetActive (false);
	}

}
