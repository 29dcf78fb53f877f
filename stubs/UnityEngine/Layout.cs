// Stand-in for Unity's scene and prefab files and for Resources (not Unity itself): plain layouts,
// one object a line, hold just the objects, components and bindings that the scripts look up or
// bind; the format is in ../shared/design.md. Art and sound are blank placeholder files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine {

	internal class Node {
		public string name;
		public bool off;
		public List<(string type, List<(string key, string value)> fields)> components = new List<(string, List<(string, string)>)> ();
		public List<Node> children = new List<Node> ();
	}

	internal static class Layout {

		internal static List<Node> Read (string folder, string name) {
			string path = Path.Combine (AppContext.BaseDirectory, folder, name + ".txt");
			if (!File.Exists (path)) {
				throw new FileNotFoundException ("No layout " + folder + "/" + name);
			}
			return Parse (File.ReadAllLines (path));
		}

		internal static List<Node> Parse (string[] lines) {
			var roots = new List<Node> ();
			var open = new List<Node> ();
			foreach (string line in lines) {
				string text = line.TrimStart (' ');
				if (text.Length == 0 || text.StartsWith ("#")) {
					continue;
				}
				int level = (line.Length - text.Length) / 2;
				Node node = new Node ();
				Match m = Regex.Match (text, @"^(\S+)(\s+\(off\))?");
				node.name = m.Groups[1].Value;
				node.off = m.Groups[2].Success;
				foreach (Match c in Regex.Matches (text, @"\[([^\]]*)\]")) {
					string[] words = c.Groups[1].Value.Split (' ', StringSplitOptions.RemoveEmptyEntries);
					node.components.Add ((words[0], words.Skip (1).Select (w => (w.Substring (0, w.IndexOf ('=')), w.Substring (w.IndexOf ('=') + 1))).ToList ()));
				}
				open.RemoveRange (level, open.Count - level);
				(level == 0 ? roots : open[level - 1].children).Add (node);
				open.Add (node);
			}
			return roots;
		}

		/// <summary>Builds the objects of a layout, live (a scene) or as an asset (a prefab), with
		/// their fields bound; live roots are left to be activated by the caller.</summary>
		internal static List<GameObject> Build (List<Node> roots, bool asset) {
			var built = new List<(Node node, GameObject go)> ();
			var result = roots.Select (n => Create (n, null, asset, built)).ToList ();
			var byName = new Dictionary<string, GameObject> ();
			foreach (var b in built) {
				byName.TryAdd (b.node.name, b.go);
			}
			foreach (var b in built) {
				for (int i = 0; i < b.node.components.Count; i++) {
					Component component = b.go.components[i + 1];
					foreach (var (key, value) in b.node.components[i].fields) {
						Bind (component, key, value, byName, built);
					}
				}
			}
			for (int i = 0; i < roots.Count; i++) {
				result[i].active = !roots[i].off;
			}
			return result;
		}

		static GameObject Create (Node node, GameObject parent, bool asset, List<(Node, GameObject)> built) {
			GameObject go = new GameObject (node.name, asset);
			// A root stays off while it is built, so that no script wakes before its fields are bound.
			go.active = parent != null && !node.off;
			built.Add ((node, go));
			if (parent != null) {
				go.transform.SetParent (parent.transform, false);
			}
			foreach (var c in node.components) {
				go.AddComponent (FindType (c.type));
			}
			foreach (Node child in node.children) {
				Create (child, go, asset, built);
			}
			return go;
		}

		static Type FindType (string name) {
			foreach (Assembly a in new[] { typeof (Engine).Assembly, Engine.scripts }) {
				Type t = a?.GetTypes ().FirstOrDefault (x => (x.Name == name || x.FullName == name) && typeof (Component).IsAssignableFrom (x));
				if (t != null) {
					return t;
				}
			}
			throw new ArgumentException ("No component type " + name);
		}

		static void Bind (Component component, string key, string value, Dictionary<string, GameObject> byName, List<(Node, GameObject go)> built) {
			if (component is UI.Button button && key == "onClick") {
				string[] parts = value.Split ('.');
				Type type = FindType (parts[0]);
				Component target = built.Select (b => b.go.GetComponent (type)).First (c => c != null);
				button.onClick.AddPersistentListener (target, parts[1]);
			} else if (component is Animator animator) {
				animator.clips[key] = value.Split (',');
			} else {
				FieldInfo field = Fields (component.GetType ()).First (f => f.Name == key);
				field.SetValue (component, Parse (value, field.FieldType, byName));
			}
		}

		static object Parse (string value, Type type, Dictionary<string, GameObject> byName) {
			if (type == typeof (Color)) {
				float[] c = value.Split (',').Select (v => float.Parse (v, CultureInfo.InvariantCulture)).ToArray ();
				return new Color (c[0], c[1], c[2], c[3]);
			}
			if (type.IsArray) {
				string[] items = value.Split (',');
				Array array = Array.CreateInstance (type.GetElementType (), items.Length);
				for (int i = 0; i < items.Length; i++) {
					array.SetValue (items[i].Length == 0 ? null : Parse (items[i], type.GetElementType (), byName), i);
				}
				return array;
			}
			if (type == typeof (string)) {
				return value;
			}
			if (type == typeof (GameObject)) {
				return byName[value];
			}
			if (typeof (Component).IsAssignableFrom (type)) {
				return byName[value].GetComponent (type);
			}
			if (typeof (Object).IsAssignableFrom (type)) {
				return Resources.Load (value, type);
			}
			return Convert.ChangeType (value, type, CultureInfo.InvariantCulture);
		}

		/// <summary>The fields that Unity would keep in a scene or prefab: public or SerializeField.</summary>
		static IEnumerable<FieldInfo> Fields (Type type) {
			for (Type t = type; t != typeof (Component) && t != typeof (Behaviour) && t != typeof (MonoBehaviour); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsDefined (typeof (SerializeField)) || (f.IsPublic && !f.IsInitOnly && !typeof (IDictionary).IsAssignableFrom (f.FieldType))) {
						yield return f;
					}
				}
			}
		}

		/// <summary>Copies the kept fields of a component into its copy, pointing references inside
		/// the copied tree at the copy.</summary>
		internal static void CopyFields (Component source, Component copy, Dictionary<Object, Object> map) {
			if (source is Transform) {
				return;
			}
			foreach (FieldInfo f in Fields (source.GetType ())) {
				f.SetValue (copy, Map (f.GetValue (source), map));
			}
		}

		static object Map (object value, Dictionary<Object, Object> map) {
			switch (value) {
			case Object obj:
				return map.TryGetValue (obj, out Object mapped) ? mapped : obj;
			case Array array when typeof (Object).IsAssignableFrom (array.GetType ().GetElementType ()):
				Array copy = (Array)array.Clone ();
				for (int i = 0; i < copy.Length; i++) {
					copy.SetValue (Map (copy.GetValue (i), map), i);
				}
				return copy;
			case Events.UnityEventBase e:
				return e.CopyPersistent (map);
			case List<EventSystems.EventTrigger.Entry> _:
				return new List<EventSystems.EventTrigger.Entry> ();
			default:
				return value;
			}
		}
	}

	public static class Resources {
		static Dictionary<string, List<string>> files;
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object> ();

		internal static void Clear () {
			loaded.Clear ();
		}

		static Dictionary<string, List<string>> Files {
			get {
				if (files == null) {
					files = new Dictionary<string, List<string>> ();
					string root = Path.Combine (AppContext.BaseDirectory, "Resources");
					foreach (string f in Directory.GetFiles (root, "*", SearchOption.AllDirectories)) {
						string key = Path.ChangeExtension (Path.GetRelativePath (root, f), null).Replace ('\\', '/').ToLowerInvariant ();
						if (!files.ContainsKey (key)) {
							files[key] = new List<string> ();
						}
						files[key].Add (f);
					}
				}
				return files;
			}
		}

		public static Object Load (string path) {
			return Load (path, typeof (Object));
		}

		public static T Load<T> (string path) where T : Object {
			return (T)Load (path, typeof (T));
		}

		/// <summary>Paths match without regard to case, as Unity's do; a missing one gives null.</summary>
		internal static Object Load (string path, Type type) {
			if (!Files.TryGetValue (path.ToLowerInvariant (), out List<string> found)) {
				return null;
			}
			foreach (string file in found) {
				if (!loaded.TryGetValue (file, out Object obj)) {
					string name = Path.GetFileNameWithoutExtension (file);
					switch (Path.GetExtension (file)) {
					case ".txt":
						obj = Layout.Build (Layout.Parse (File.ReadAllLines (file)), true)[0];
						break;
					case ".png":
						obj = new Sprite { name = name };
						break;
					case ".wav":
						obj = new AudioClip (name, File.ReadAllBytes (file));
						break;
					}
					loaded[file] = obj;
				}
				if (type.IsInstanceOfType (obj)) {
					return obj;
				}
			}
			return null;
		}

		public static T[] LoadAll<T> (string path) where T : Object {
			string folder = path.ToLowerInvariant ().TrimEnd ('/') + "/";
			return Files.Keys.Where (k => k.StartsWith (folder) && k.IndexOf ('/', folder.Length) < 0)
				.Select (k => Load (k, typeof (T))).OfType<T> ().ToArray ();
		}
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();
		static string file;

		/// <summary>Reads the saved values from a plain key=value file; null keeps them in memory.</summary>
		internal static void Open (string path) {
			file = path;
			values.Clear ();
			if (file != null && File.Exists (file)) {
				foreach (string line in File.ReadAllLines (file)) {
					int eq = line.IndexOf ('=');
					if (eq > 0) {
						values[line.Substring (0, eq)] = int.Parse (line.Substring (eq + 1), CultureInfo.InvariantCulture);
					}
				}
			}
		}

		public static int GetInt (string key, int defaultValue = 0) {
			return values.TryGetValue (key, out int value) ? value : defaultValue;
		}

		/// <summary>
		/// Every SetInt and DeleteAll rewrites the whole file at once in this stub. Unity instead
		/// keeps changes in memory until PlayerPrefs.Save is called or the application quits.
		/// </summary>
		public static void SetInt (string key, int value) {
			values[key] = value;
			Save ();
		}

		public static void DeleteAll () {
			values.Clear ();
			Save ();
		}

		static void Save () {
			if (file != null) {
				File.WriteAllLines (file, values.Select (kv => kv.Key + "=" + kv.Value.ToString (CultureInfo.InvariantCulture)));
			}
		}
	}
}
