// Stand-in for the Unity engine's built-in components (UnityEngine, UnityEngine.UI, UnityEngine.AI,
// UnityEngine.Events): physics flags, animation, sound, rendering and UI state, kept as plain
// values; nothing is simulated, drawn or heard beyond what is written below.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Rigidbody : Component { public bool isKinematic; }
	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { }

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
	}

	/// <summary>
	/// Every clip is a blank placeholder of one second.
	/// </summary>
	public class Animation : Behaviour
	{
		string playing;
		float until;
		/// <summary>
		/// Any name plays and true is always returned in this stub, while Unity returns false when
		/// there is no clip of that name.
		/// </summary>
		public bool Play(string animation) { playing = animation; until = Time.time + 1; return true; }
		public bool IsPlaying(string name) { return playing == name && Time.time < until; }
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true, loop;
		public AudioRolloffMode rolloffMode;
		public float volume = 1;
		bool playing;
		float until;
		/// <summary>
		/// The placeholder clip lasts one second, unless the source loops.
		/// </summary>
		public bool isPlaying { get { return playing && (loop || Time.time < until); } }
		public void Play() { playing = true; until = Time.time + 1; }
		public void Stop() { playing = false; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer { }
	public class RenderTexture : Object { }
	public class Camera : Behaviour { public RenderTexture targetTexture; }
	public class Font : Object { }
	public class Sprite : Object { }

	public static class GL
	{
		public static bool invertCulling;
		public static void SetRevertBackfacing(bool revertBackFaces) { invertCulling = revertBackFaces; }
	}

	public class ParticleSystem : Component
	{
		bool emitting = true;
		public EmissionModule emission { get { return new EmissionModule { system = this }; } }

		public struct EmissionModule
		{
			internal ParticleSystem system;
			public bool enabled { get { return system.emitting; } set { system.emitting = value; } }
		}
	}

	public class TextAsset : Object
	{
		public string text;
		public TextAsset(string text) { this.text = text; }
	}

	/// <summary>
	/// Loads text assets from the Resources folder shipped beside the program.
	/// </summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			// Only .txt files in a Resources folder beside the program are read, and the result is
			// always a TextAsset. A T that a TextAsset cannot be cast to gives null, unlike Unity,
			// which loads assets of the requested type.
			return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) } as T : null;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Font font;
	}

	public class Image : Behaviour { public Color color = Color.white; }
	public class Toggle : Behaviour { public bool isOn; }
	public class Button : Behaviour { public bool interactable = true; }
}

namespace UnityEngine.AI
{
	/// <summary>
	/// Walks its transform straight to the destination at speed units a second while enabled.
	/// </summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance, remainingDistance;
		public Vector3 velocity;
		Vector3? destination;

		public bool SetDestination(Vector3 target)
		{
			if (!enabled || !gameObject.activeInHierarchy)
			{
				Debug.LogError("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh.");
				return false;
			}
			destination = target;
			return true;
		}

		void OnDisable() { destination = null; velocity = Vector3.zero; }

		void Update()
		{
			if (destination == null) return;
			Vector3 to = destination.Value - transform.position;
			remainingDistance = to.magnitude;
			float step = speed * Time.deltaTime;
			if (remainingDistance <= stoppingDistance || remainingDistance == 0) { velocity = Vector3.zero; return; }
			velocity = to * (speed / remainingDistance);
			transform.position = remainingDistance <= step ? destination.Value : transform.position + to * (step / remainingDistance);
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
	}
}
