// Stand-in for Unity's UI components (UnityEngine.UI): they hold their values; nothing is drawn.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		string value = string.Empty;
		/// <summary>As in Unity, null is kept as an empty string.</summary>
		public string text { get { return value; } set { this.value = value ?? string.Empty; } }
		public int fontSize = 14;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		/// <summary>The Animator on the button's own object.</summary>
		public Animator animator { get { return GetComponent<Animator>(); } }
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class InputField : Behaviour
	{
		public string text = string.Empty;
	}
}
