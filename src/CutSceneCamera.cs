using UnityEngine;

/// <summary>
/// On the main camera: while enabled it keeps looking at the target.
/// </summary>
public class CutSceneCamera : MonoBehaviour {

	public Transform target;

	void LateUpdate () {
		if (target != null) {
			transform.LookAt (target);
		}
	}
}
