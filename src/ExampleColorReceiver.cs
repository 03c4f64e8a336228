/*
 * Stores the color received through OnColorChange and draws it as a # hex label to the right of
 * the screen center.
 */
using UnityEngine;

public class ExampleColorReceiver : MonoBehaviour 
{

    public ExampleColorReceiver()
    {
	}

  Color color;
  void OnColorChange(HSBColor color) {
    this.color = color.ToColor();
  }
  
  void OnGUI() {
    Rect r = Camera.main.pixelRect;
    Rect rect = new Rect(r.center.x + r.height / 6 + 50 , r.center.y, 100, 100);
    GUI.Label (rect, "#" + ToHex(color.r) + ToHex(color.g) + ToHex(color.b));
  }
  
  string ToHex(float n) {
    // For example, 0.02 becomes 5, which prints as "5" and is padded to "05".
    return ((int)(n * 255)).ToString("X").PadLeft(2, '0');
  }
}
