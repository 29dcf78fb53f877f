// Stand-in for the Unity engine's value types, time, application, rendering, sound and animation
// (not Unity itself): only the members the game's scripts call. Sprites and sounds are not drawn or
// heard; what starts playing is written out as a line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1, 1); } }
	}

	public enum SystemLanguage {
		English,
		Japanese
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Application {
		/// <summary>From LANG, as a phone's setting: ja... is Japanese, anything else English.</summary>
		public static SystemLanguage systemLanguage {
			get {
				string lang = Environment.GetEnvironmentVariable ("LANG") ?? string.Empty;
				return lang.StartsWith ("ja") ? SystemLanguage.Japanese : SystemLanguage.English;
			}
		}

		public static void OpenURL (string url) {
			Engine.Output ("url " + url);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Engine.Output ("log " + message);
		}
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class AudioClip : Object {
		/// <summary>Seconds, read off the WAV header: data bytes over bytes a second.</summary>
		public readonly float length;

		internal AudioClip (string name, byte[] wav) {
			this.name = name;
			int byteRate = BitConverter.ToInt32 (wav, 28);
			int dataSize = BitConverter.ToInt32 (wav, 40);
			length = (float)dataSize / byteRate;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		bool playing;
		float startTime;

		public bool isPlaying {
			get { return playing && clip != null && (loop || Engine.time - startTime < clip.length); }
		}

		public void Play () {
			playing = true;
			startTime = Engine.time;
			if (clip != null) {
				Engine.Output ("sound " + clip.name);
			}
		}

		public void Stop () {
			playing = false;
		}
	}

	/// <summary>Each clip is the list of animation events it sends, half a second apart, to the
	/// object's scripts; the Entry clip plays when the object is enabled.</summary>
	public class Animator : Behaviour {
		[SerializeField]
		internal Dictionary<string, string[]> clips = new Dictionary<string, string[]> ();
		string[] playing;
		int next;
		float clipTime;

		public void SetTrigger (string name) {
			if (gameObject.activeInHierarchy && clips.TryGetValue (name, out string[] events)) {
				playing = events;
				next = 0;
				clipTime = 0;
			}
		}

		void OnEnable () {
			SetTrigger ("Entry");
		}

		void OnDisable () {
			playing = null;
		}

		void Update () {
			if (playing == null) {
				return;
			}
			clipTime += Time.deltaTime;
			string[] clip = playing;
			while (playing == clip && next < clip.Length && clipTime >= (next + 1) * 0.5f - 1e-4f) {
				gameObject.SendMessage (clip[next++]);
			}
		}
	}
}
