/*
 * Keeps one tournament object alive across scene loads and picks an opponent for it. Awake
 * destroys the object outright when not in tournament mode. Otherwise the first instance claims
 * the static slot, is kept with DontDestroyOnLoad and draws an opponent, while later copies
 * destroy themselves.
 */
using UnityEngine;
using System.Collections;

public class TorunametManagerScript : MonoBehaviour {
	static TorunametManagerScript mInstance ;
	public static int depthOfTournament = 3;
	private ArrayList arrayOfTeams;
	public int tournamentProgressStatus = 1;
    
	public static TorunametManagerScript instance {
        get {
			if (mInstance == null) {
				Debug.Log ("Instance is null");
			}
            return mInstance;  
        }
    }
 
    public void Awake() {
		if (ControllerScript.isTorunament == false) {
			GameObject.Destroy (gameObject);
			return;
		} 
        if (mInstance == null) {
            mInstance = this; 
			arrayOfTeams = new ArrayList();
			Debug.Log ("DontDestroyOnLoad");
			DontDestroyOnLoad (gameObject);
			selectRandomTeamsForTournament();
        } else {
			Debug.Log ("DESTROY");
            GameObject.Destroy(gameObject);    
        }
    }
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public void selectRandomTeamsForTournament () {
		string[] array = ControllerScript.getArrayOfTeams();
		int randomNumber = Random.Range(0, 9);
		string team = array[randomNumber];
		if (!arrayOfTeams.Contains(team) && !team.Equals(ControllerScript.team1)) {
			arrayOfTeams.Add(team);
			// team2 stores the drawn index rather than the team name, and the log prints that
			// index next to team1.
			ControllerScript.team2 = randomNumber;
			Debug.Log(ControllerScript.team1 + " VS " + ControllerScript.team2);
		} else {
			selectRandomTeamsForTournament();
		}
	}
}
