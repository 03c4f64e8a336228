using UnityEngine;

/// <summary>
/// Menu music on this object's AudioSource, plus the header avatars and the profile menu prefab.
/// The first instance survives scene loads; any later copy destroys its own GameObject.
/// </summary>
public class BackgroundMusicController : MonoBehaviour {

	// one sprite per fighter, HeaderAvatar[0] for fighter 14.
	public Sprite[] HeaderAvatar;
	// when unset MenuManager loads Menus/PlayerProfileMenu from Resources.
	public GameObject PlayerProfileMenu;

	private static BackgroundMusicController mInstance = null;

	public static BackgroundMusicController instance {
		get {
			return mInstance;
		}
	}

	public void Awake () {
		if (mInstance == null) {
			mInstance = this;
			DontDestroyOnLoad (this.gameObject);
		} else {
			Destroy (this.gameObject);
		}
	}

	void Start () {
		play ();
	}

	public void play () {
		if (ControllerScript.isSoundOn ())
		GetComponent<AudioSource> ().Play ();
	}

	public void stop () {
		GetComponent<AudioSource> ().Stop ();
	}
}
