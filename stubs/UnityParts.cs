// Stand-in for Unity's parts and services (UnityEngine, UnityEngine.UI): time, input, screen,
// application, PlayerPrefs, and plain renderer, audio, animation and physics components. Nothing
// is drawn, heard or simulated: a sound or an animation prints one line naming its object and clip.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Set by the host each frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		public static bool mouseButtonHeld { get; set; }
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		public static Touch[] touches { get; set; } = new Touch[0];

		public static int touchCount { get { return touches.Length; } }
		/// <summary>
		/// Only button 0 can read as held here; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton (int button) { return button == 0 && mouseButtonHeld; }
		/// <summary>
		/// True whenever keysDown holds the key, and nothing in this file clears it, unlike Unity,
		/// where GetKeyDown is true only in the frame of the press.
		/// </summary>
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
	}

	/// <summary>A phone's portrait screen.</summary>
	public static class Screen
	{
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel (int index) { Engine.pendingLevel = index; }

		public static void Quit ()
		{
			PlayerPrefs.Save ();
			Console.WriteLine ("[app] quit");
			Engine.quit = true;
		}
	}

	/// <summary>Kept in a file under the user's local application data.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static string file {
			get { return Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "unity-stand-in", "PlayerPrefs.txt"); }
		}

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					if (File.Exists (file)) {
						foreach (string line in File.ReadAllLines (file)) {
							int at = line.LastIndexOf ('=');
							values [line.Substring (0, at)] = int.Parse (line.Substring (at + 1));
						}
					}
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return Values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) { Values [key] = value; }

		public static void Save ()
		{
			Directory.CreateDirectory (Path.GetDirectoryName (file));
			File.WriteAllLines (file, Values.Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll ()
		{
			Values.Clear ();
			Save ();
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	public class NotConvertedAttribute : Attribute { }

	public class NotRenamedAttribute : Attribute { }

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Always returns a new shader with that name; Unity's Find gives null for a name it does
		/// not know.
		/// </summary>
		public static Shader Find (string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Shader shader;
		public Texture mainTexture;

		public Material (Shader shader) { this.shader = shader; }

		public Material (Material source)
		{
			name = source.name;
			color = source.color;
			shader = source.shader;
			mainTexture = source.mainTexture;
		}
	}

	public class Renderer : Component
	{
		Material shared;
		[NonSerialized] bool own;

		/// <summary>As in Unity, the first read gives this renderer its own copy of the material.</summary>
		public Material material {
			get {
				if (!own && shared != null) {
					shared = new Material (shared);
					own = true;
				}
				return shared;
			}
			set {
				shared = value;
				own = false;
			}
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;

		public void Play () { Sound (clip); }
		public void PlayOneShot (AudioClip oneShot) { Sound (oneShot); }
		public void Stop () { Console.WriteLine ("[sound] " + gameObject.name + ": stop"); }

		/// <summary>A disabled source or a missing clip plays nothing.</summary>
		void Sound (AudioClip played)
		{
			if (played != null && enabled && gameObject.activeInHierarchy) {
				Console.WriteLine ("[sound] " + gameObject.name + ": " + played.name);
			}
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public AnimationClip[] clips = new AnimationClip[0];

		/// <summary>
		/// Renames the given clip object itself; Unity's AddClip names only the new animation state
		/// and leaves the clip's name alone.
		/// </summary>
		public void AddClip (AnimationClip added, string newName)
		{
			added.name = newName;
			clips = clips.Concat (new [] { added }).ToArray ();
		}

		public bool Play () { return Played (clip, "(no clip)"); }

		public bool Play (string animation)
		{
			return Played (clip != null && clip.name == animation ? clip : clips.FirstOrDefault (c => c.name == animation), animation + " (not found)");
		}

		bool Played (AnimationClip played, string missing)
		{
			Console.WriteLine ("[anim] " + gameObject.name + ": " + (played != null ? played.name : missing));
			return played != null;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Collider2D : Behaviour { }

	public class Collision
	{
		public Transform transform;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Camera : Behaviour
	{
		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main {
			// Only the object's active state is checked; Unity's main skips a camera whose Camera
			// component is disabled.
			get { return Engine.Objects.Where (g => g.activeInHierarchy && g.CompareTag ("MainCamera")).Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}
}
