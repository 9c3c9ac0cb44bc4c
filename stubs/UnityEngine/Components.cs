// Stand-in for Unity's colliders, sprites, text assets and audio. There is no physics, renderer or sound
// device here: playing and stopping audio prints a line naming the clip.
using System;

namespace UnityEngine {
	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }
	public class Collider2D : Behaviour { }

	public class Sprite : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}//end class SpriteRenderer

	public class TextAsset : Object {
		public TextAsset(string text) {
			this.text = text;
		}

		public string text { get; }
	}//end class TextAsset

	public class AudioClip : Object {
		//a blank clip: there are no samples to keep
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name };
		}
	}//end class AudioClip

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			Console.WriteLine("Audio: play " + clip.name + (loop ? " (loop)" : ""));
		}

		public void Stop() {
			if (isPlaying) Console.WriteLine("Audio: stop " + clip.name);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip sound) {
			Console.WriteLine("Audio: one shot " + sound.name);
		}
	}//end class AudioSource
}
