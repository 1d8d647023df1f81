// Stand-in for the game engine's built-in components and assets (UnityEngine): rigidbody,
// colliders, animator, particles, renderer, material, texture, audio. They hold what the scripts
// set; nothing is simulated or drawn, and audio only records what was asked to play.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 velocity;
		public void Sleep() { }
		public void WakeUp() { }
		public void AddForce(Vector3 force, ForceMode mode) { }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
	}

	public class Collision { }

	public class Animator : Behaviour
	{
		public float speed = 1;
		public void SetBool(string name, bool value) { }
		public void SetFloat(string name, float value) { }
		public void StopPlayback() { }
	}

	public class ParticleSystem : Component
	{
		public float startSpeed;
		public Color startColor;
	}

	public class Material : Object { }
	public class Texture2D : Object { }

	public class Renderer : Component
	{
		public Material material;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>The names of the clips played to be heard, for the host to report.</summary>
		public static readonly List<string> played = new List<string>();
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public bool isPlaying;
		public void Play()
		{
			isPlaying = true;
			if (!mute) played.Add(clip.name);
		}
	}

	public class HideInInspector : System.Attribute { }
}
