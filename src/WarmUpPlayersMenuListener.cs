/*
 * Plays a warm-up sequence before a match. It loads the chosen stage, then shows the player and
 * then the enemy one at a time, each scaled up, placed, given the cart as a child, animated and
 * followed by the cutscene camera aimed at its head bone. The timing is chained: Start waits 0.4 s
 * in a coroutine, the player's turn lasts 4 s before WarmupPlayer2, and 4 s later StartGame runs.
 * StartGame switches the ad state, starts the fight or the story opening, restores the camera and
 * destroys the menu and both players. Meanwhile Update walks the players forward.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WarmUpPlayersMenuListener : MonoBehaviour {
	
	public GameObject player1;
	public GameObject player2;
	
	public Text player1Name;
	public Text player2Name;
	
	public GameObject playerStage;

    // Put the share object in your script to refer to the current one.
    public static WarmUpPlayersMenuListener Share;

    public GameObject SantaCart;

	void Awake () {
        // Set to be the current script.
        Share = this;
		Debug.Log ("Awake warm up");
	}
	
    private Camera mainCamera;

	void Start () {
		// Both players are found by tag, so they must already exist when Start runs.
		player1 = GameObject.FindGameObjectWithTag ("Player1");
		player2 = GameObject.FindGameObjectWithTag ("Player2");
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
			UFEBridgeScript.instance.HeaderMenu.SetActive(false);
			playerStage = Instantiate(Resources.Load("Patch/Stage" + GameConstants.RandomStage)) as GameObject;

		StartCoroutine (Delay ());
	}
	IEnumerator Delay () {
		yield return new WaitForSeconds (0.4f);

        player1.transform.localScale = Vector3.one * 6;

		player1.transform.localPosition = new Vector3 (37.2315f, -0.35f, 30.9f);
        player1.transform.localRotation = Quaternion.Euler(0, -145, 0);

		// The cart is reparented to the player being shown and its local transform is set again
		// each time, so the one object follows whichever character is on screen.
		SantaCart.transform.parent = player1.transform; 
		SantaCart.transform.localPosition = new Vector3(0.007f, -0.31f, 0.0314f);
		SantaCart.transform.localScale = new Vector3(62.64074f, 62.64074f, 62.64074f);
		SantaCart.transform.localRotation = Quaternion.Euler(0, -2.5f, 0);
        
          player2.gameObject.SetActive(false);
		player1Name.text = GameConstants.getPlayerName();
		player1Name.gameObject.transform.parent.gameObject.SetActive (true);
		player2Name.gameObject.transform.parent.gameObject.SetActive (false);

		/* For camera*
		 */
		Transform head = SearchHierarchyForBone(player1.transform, "mixamorig:HeadTop_End");		
		
		if (head != null) {
			mainCamera.GetComponent<CutSceneCamera>().target = head.transform;
			// Renaming the found bone stops later searches for this name from matching it again.
			head.name = "used";
		} 
		else {
			Debug.Log("bone not found.  ");
		}
         mainCamera.GetComponent<CutSceneCamera>().enabled = true;
          mainCamera.fieldOfView = 90;
          mainCamera.nearClipPlane = 0.01f;

        Animator anim = player1.GetComponent<Animator>();
        if (anim == null)
        {

            anim = player1.AddComponent<Animator>();
        }
		// Integer Random.Range(9, 10) always returns 9, so Blend is set to 9.
		anim.SetFloat("Blend", UnityEngine.Random.Range (9, 10));
		anim.Play ("WarmupAnimation");

		Invoke ("WarmupPlayer2", 4);
    }



	void WarmupPlayer2 () {
		player2.gameObject.SetActive (true);
		player1.gameObject.SetActive (false);
		player1Name.gameObject.transform.parent.gameObject.SetActive (false);
		player2Name.gameObject.transform.parent.gameObject.SetActive (true);
		player2Name.text = UFEBridgeScript.instance.enemyName;
		
		player2.transform.localScale =  Vector3.one * 6; 
        player2.transform.localPosition = new Vector3(-27f, -0.35f, 24f);
		player2.transform.localRotation = Quaternion.Euler(0, -235, 0);

		SantaCart.transform.parent = player2.transform; 
		SantaCart.transform.localPosition = new Vector3(0.007f, -0.31f, 0.0314f);
		SantaCart.transform.localScale = new Vector3(62.64074f, 62.64074f, 62.64074f);
		SantaCart.transform.localRotation = Quaternion.Euler(0, -2.5f, 0);

		Transform head = SearchHierarchyForBone(player2.transform, "mixamorig:HeadTop_End");
		if (head != null) {
			mainCamera.GetComponent<CutSceneCamera>().target = head.transform;
		} 
		else {
			Debug.Log(" bones not found. ");
		}
		Animator anim = player2.GetComponent<Animator>();
		if (anim == null) {
			
			anim = player2.AddComponent<Animator>();
		}
		anim.SetFloat("Blend", UnityEngine.Random.Range (9, 10));
		anim.Play("WarmupAnimation");
		// StartGame runs 4 s after the enemy's turn begins and ends the sequence.
		Invoke ("StartGame", 4);
	}


	
	void Update () {
		if (player1) {
			// Translate moves in local space, so each character walks along its own facing;
			// inactive objects still pass this check and keep moving, and only destroyed ones
			// stop.
			player1.transform.Translate (Vector3.forward * Time.deltaTime * 3);
		}
		
		if (player2) {
			player2.transform.Translate (Vector3.forward * Time.deltaTime * 3);
		}
	}

	public void StartGame () {

		if (AdConstants.shouldBannerShowInMatch == 1 && GameObject.FindGameObjectWithTag ("UI")) {
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().HideBannerAd ();
		}

	

		GameObject admob = GameObject.FindGameObjectWithTag ("UI");
		if (admob) {
			AdConstants.currentState = AdConstants.States.OnPlaying;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();
		}
		// Story mode goes to its opening screen instead of selecting the enemy and starting the
		// fight.
		if (UFE.gameMode != GameMode.StoryMode) {
			UFEBridgeScript.instance.selectEnemy ();
			UFEBridgeScript.instance.fightMenuCalled ();
		} else {
			UFE.StartStoryModeOpeningScreen ();
		}

        // Swaps the warm-up camera settings (field of view 90, near plane 0.01) for the match
        // values.
        mainCamera.GetComponent<CutSceneCamera>().enabled = false;
        mainCamera.fieldOfView = 20;
        mainCamera.nearClipPlane = 10;

        Destroy(transform.root.gameObject);
		Destroy (player1);
		Destroy(player2);
	}
	
    private Transform SearchHierarchyForBone(Transform current, string name)
    {
        // Depth-first search that returns the first transform whose name matches, current itself
        // included, or null.
        if (current.name == name)
            return current;
        for (int i = 0; i < current.childCount; ++i)
        {
            Transform found = SearchHierarchyForBone(current.GetChild(i), name);
            if (found != null)
            {
                return found;
            }                
        }
        return null;
    }



}
