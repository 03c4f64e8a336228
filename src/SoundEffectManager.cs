/*
 * Plays match sound effects through a single static instance: the first one to wake keeps the
 * slot, and any later one destroys its own object. On start it stops the background music and
 * begins the crowd loop. Play methods check ControllerScript.isSoundOn first, and one-shot clips
 * go through the AudioSource on this object.
 */
using UnityEngine;

public class SoundEffectManager : MonoBehaviour {
	
	public AudioSource crowdSoundBG;
	public AudioSource crowdCheeringVictory;
	public AudioSource heartBeatSound;
	public AudioClip bellSoundClip;
	public AudioClip[] deathSoundClip;
	
	static SoundEffectManager mInstance = null;
	 
    public static SoundEffectManager instance {
        get {
            return mInstance; 
        }
    }
 
    public void Awake() { 
        if (mInstance == null) {
            mInstance = this;
        } else {
            Debug.Log("DESTROY");
            GameObject.Destroy(gameObject);    
        }
    }
	
	void Start () {
		BackgroundMusicController.instance.stop ();
		playCrowdSoundBG ();
	}
	
	void Update () {
		
	}
	
	public void playCrowdSoundBG () {
		if (ControllerScript.isSoundOn ())
		crowdSoundBG.Play ();
	}
	
	public void stopCrowdSoundBG () {
		crowdSoundBG.Stop();
	}
	
	public void playBellSoundClip () {
		if (ControllerScript.isSoundOn ())
		this.GetComponent<AudioSource> ().PlayOneShot (bellSoundClip);
	}
	
	public void playCrowdCheeringVictory () {
		if (ControllerScript.isSoundOn ())
		crowdCheeringVictory.Play ();
	}
	
	public void playHeartBeatSound () {
		if (ControllerScript.isSoundOn())
		heartBeatSound.Play ();
	}

	/// <summary>
	/// Stop is not gated by the sound setting, so turning sound off while the heartbeat plays still
	/// lets it stop.
	/// </summary>
	public void stopHeartBeatSound () {
		heartBeatSound.Stop();
	}

	public void playPlayerDeathSound () {
		if (ControllerScript.isSoundOn ()) {
			playCrowdCheeringSound ();
			// Integer Random.Range excludes the upper bound, so the index runs from 0 to Length -
			// 1; an empty clip array would leave no valid index.
			int index = Random.Range (0, deathSoundClip.Length);
			this.GetComponent<AudioSource> ().PlayOneShot (deathSoundClip [index]);
		}
	}
	
	void playCrowdCheeringSound () {
		if (ControllerScript.isSoundOn ())
		crowdCheeringVictory.Play ();
	}


	
}
