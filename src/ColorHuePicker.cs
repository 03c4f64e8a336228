/*
 * Maps a color's hue to its drag point's x, and broadcasts dragged x back as SetHue.
 */
using UnityEngine;

public class ColorHuePicker : MonoBehaviour {

    public ColorHuePicker()
    {
	}

	void SetColor(HSBColor color) {
		SendMessage("SetDragPoint", new Vector3(color.h, 0.0f));
	}

	void OnDrag(Vector3 point) {
        transform.parent.BroadcastMessage("SetHue", point.x);

	}

}
