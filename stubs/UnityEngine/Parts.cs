// Stand-in for the Unity engine's cameras, lights, particles, meshes, textures and sound: plain parts
// that keep their values; nothing is rendered or played.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera current { get; internal set; }

		/// The first enabled camera in the scene.
		public static Camera main { get { return (Camera)FindObjectOfType(typeof(Camera)); } }

		float Tan { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			var local = new Vector3((2 * position.x / Screen.width - 1) * Tan * Aspect, (2 * position.y / Screen.height - 1) * Tan, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		/// Pixels from the bottom left, and the depth in front of the camera as z.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((local.x / (local.z * Tan * Aspect) + 1) / 2 * Screen.width, (local.y / (local.z * Tan) + 1) / 2 * Screen.height, local.z);
		}
	}

	public class Light : Behaviour { }

	public class ParticleSystem : Component
	{
		/// Seconds the particles live after the system starts.
		public float duration = 1;
		float startTime;

		void Awake() { startTime = Time.time; }
		public bool IsAlive(bool withChildren) { return Time.time - startTime < duration; }
	}

	public class ParticleSystemRenderer : Component
	{
		public Mesh mesh;
	}

	public class Mesh : Object
	{
		Vector3[] points = new Vector3[0];
		public Vector3[] vertices { get { return (Vector3[])points.Clone(); } set { points = (Vector3[])value.Clone(); } }
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("Sound: " + clip.name); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
