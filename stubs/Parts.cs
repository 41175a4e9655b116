// Stand-in for Unity's engine (namespace UnityEngine), not Unity itself: the physics, rendering,
// animation and audio components, with only the members that the scripts in src/ call. Nothing is
// drawn or heard, and there is no collision solver: contacts are what the host sends.
using System.Collections.Generic;

namespace UnityEngine {
	public enum RigidbodyConstraints { None, FreezeRotation }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public RigidbodyConstraints constraints;
		public bool useGravity = true;

		/// <summary>Mass 1: the force acts for one fixed step.</summary>
		public void AddForce(Vector3 force) {
			velocity = velocity + force * Time.fixedDeltaTime;
		}

		public void MoveRotation(Quaternion rot) {
			transform.rotation = rot;
		}
	}

	public class Texture : Object {}

	/// <summary>A blank placeholder.</summary>
	public class Texture2D : Texture {
		public Texture2D(int width, int height) {}
	}

	public class Material : Object {
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Renderer : Component {
		Material own;

		/// <summary>Each renderer has its own material.</summary>
		public Material material => own ??= new Material();

		internal override void Copied() {
			if (own != null) own = (Material)own.Copy();
		}
	}

	public class Animator : Component {
		Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger(string name, int value) {
			integers[name] = value;
		}

		public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;

		internal override void Copied() {
			integers = new Dictionary<string, int>(integers);
		}
	}

	public class Animation : Component {
		string playing;

		public bool Play(string animation) {
			playing = animation;
			return true;
		}

		public bool IsPlaying(string name) => playing == name;
	}

	public class ParticleSystem : Component {
		public float emissionRate;
	}

	/// <summary>A blank placeholder: only its length counts.</summary>
	public class AudioClip : Object {
		public float length;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake;
		public float volume = 1;
		public float pitch = 1;
		public bool mute;
		bool playing;
		float startedAt;

		/// <summary>From Play until the clip's length has passed; always while looping.</summary>
		public bool isPlaying => playing && clip != null && (loop || Time.time - startedAt < clip.length);

		public void Play() {
			playing = true;
			startedAt = Time.time;
		}

		public void Stop() {
			playing = false;
		}
	}
}
