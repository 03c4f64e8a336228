using UnityEngine;

/// <summary>
/// On the map: the level its arrow points at.
/// </summary>
public class PointNextLevel : MonoBehaviour {

	public static PointNextLevel Share;
	public int arrowLevel;

	void Awake () {
		Share = this;
	}

	public void pointNextLevel () {
		arrowLevel = BridgeMapListener.currentLevelNumber + 1;
	}
}
