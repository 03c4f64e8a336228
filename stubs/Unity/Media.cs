// Stand-in for Unity's camera, animation, audio and asset classes: they keep what they are told
// (there is no renderer, animation player or sound device).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public Rect pixelRect = new Rect(0, 0, 1280, 720);
		/// <summary>The enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Engine.components.OfType<Camera>().FirstOrDefault(c => !c.destroyed && c.enabled && c.tag == "MainCamera" && c.gameObject.activeInHierarchy); }
		}
	}

	public class Animator : Behaviour
	{
		/// <summary>The state last played.</summary>
		public string playing;
		public void SetFloat(string name, float value) { }
		public void Play(string stateName) { playing = stateName; }
	}

	public class AudioSource : Behaviour
	{
		/// <summary>The clips played with PlayOneShot, newest last.</summary>
		public readonly List<AudioClip> oneShots = new List<AudioClip>();
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
	}

	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Sprite : Object { }
	public class Font : Object { }
	public class Material : Object
	{
		public Texture mainTexture;
	}
}
