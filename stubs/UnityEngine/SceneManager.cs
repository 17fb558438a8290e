// Stand-in for Unity's scene loading: reads the scene and the prefabs from Scenes.txt (see its top for the format).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal class Node
		{
			public string name, tag = "Untagged";
			public bool inactive;
			public Vector3 position;
			public List<KeyValuePair<string, Dictionary<string, string>>> components = new List<KeyValuePair<string, Dictionary<string, string>>>();
			public List<Node> children = new List<Node>();
		}

		static readonly Dictionary<int, List<Node>> scenes = new Dictionary<int, List<Node>>();
		internal static readonly Dictionary<string, Node> prefabs = new Dictionary<string, Node>();

		static SceneManager()
		{
			List<Node> section = null;
			string prefab = null;
			var stack = new List<Node>();
			foreach (string raw in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Scenes.txt")))
			{
				string line = raw.TrimEnd();
				if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
				if (line.StartsWith("== scene "))
				{
					section = scenes[int.Parse(line.Substring(9))] = new List<Node>();
					prefab = null;
					continue;
				}
				if (line.StartsWith("== prefab "))
				{
					prefab = line.Substring(10);
					continue;
				}
				int depth = (line.Length - line.TrimStart().Length) / 2;
				Node node = Parse(line.Trim());
				if (depth > 0) stack[depth - 1].children.Add(node);
				else if (prefab != null) prefabs[prefab] = node;
				else section.Add(node);
				if (stack.Count <= depth) stack.Add(node); else stack[depth] = node;
			}
		}

		// Name [#Tag] [!] [@x,y] [: Component key=value ..., Component ...]
		static Node Parse(string line)
		{
			var node = new Node();
			int colon = line.IndexOf(" : ", StringComparison.Ordinal);
			string head = colon < 0 ? line : line.Substring(0, colon);
			var name = new List<string>();
			foreach (string token in head.Split(' '))
			{
				if (token.StartsWith("#")) node.tag = token.Substring(1);
				else if (token == "!") node.inactive = true;
				else if (token.StartsWith("@")) node.position = (Vector3)Convert(token.Substring(1), typeof(Vector3));
				else name.Add(token);
			}
			node.name = string.Join(" ", name);
			if (colon < 0) return node;
			foreach (string comp in line.Substring(colon + 3).Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] parts = comp.Trim().Split(' ');
				var fields = parts.Skip(1).ToDictionary(p => p.Substring(0, p.IndexOf('=')), p => p.Substring(p.IndexOf('=') + 1));
				node.components.Add(new KeyValuePair<string, Dictionary<string, string>>(parts[0], fields));
			}
			return node;
		}

		/// <summary>Loads that build index: the objects of the scene before are destroyed, as Unity does.</summary>
		public static void LoadScene(int buildIndex)
		{
			// Loads at once, where Unity finishes a non-async LoadScene in the next frame.
			foreach (GameObject g in Driver.objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToArray())
				Driver.DestroyNow(g);
			// Reseeding on every load makes each load of a scene repeat the same random sequence.
			// Unity does not reseed on load.
			Random.source = new System.Random(buildIndex);
			var roots = scenes[buildIndex].Select(n => Build(n, null)).ToList();
			foreach (GameObject root in roots) Driver.Awaken(root);
		}

		/// <summary>Builds an object and its children; their Awake waits for the caller.</summary>
		internal static GameObject Build(Node node, Transform parent)
		{
			var g = new GameObject(node.name) { tag = node.tag, spec = node };
			g.transform.Link(parent);
			g.transform.localPosition = node.position;
			if (node.inactive) g.SetActive(false);
			foreach (var comp in node.components)
			{
				Component c = g.transform;
				if (comp.Key != "RectTransform")
				{
					c = (Component)Activator.CreateInstance(FindType(comp.Key));
					g.Attach(c);
					FillSerializable(c, 0);
				}
				foreach (var field in comp.Value) Assign(c, field.Key, field.Value);
			}
			foreach (Node child in node.children) Build(child, g.transform);
			return g;
		}

		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		// Looked up once a name: every prefab instance builds its components again.
		static Type FindType(string name)
		{
			if (types.TryGetValue(name, out Type found)) return found;
			var assemblies = AppDomain.CurrentDomain.GetAssemblies().Concat(new[] { Assembly.Load("Game") });
			return types[name] = assemblies.Select(a => a.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t))).First(t => t != null);
		}

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (; type != null && type != typeof(object); type = type.BaseType)
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		static bool Serializable(Type t)
		{
			return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t) && t != typeof(string) && t.GetConstructor(Type.EmptyTypes) != null;
		}

		/// <summary>As Unity's serializer does: every null public field of a [Serializable] class type, and null elements of such arrays, get a new instance.</summary>
		static void FillSerializable(object target, int depth)
		{
			if (depth > 7) return;
			// Only public fields are filled, while Unity's serializer also fills private fields
			// marked [SerializeField].
			foreach (FieldInfo f in Fields(target.GetType()).Where(f => f.IsPublic))
			{
				if (Serializable(f.FieldType))
				{
					if (f.GetValue(target) == null) f.SetValue(target, Activator.CreateInstance(f.FieldType));
					FillSerializable(f.GetValue(target), depth + 1);
				}
				else if (f.FieldType.IsArray && Serializable(f.FieldType.GetElementType()))
				{
					var array = (Array)f.GetValue(target);
					if (array == null) f.SetValue(target, array = Array.CreateInstance(f.FieldType.GetElementType(), 0));
					for (int i = 0; i < array.Length; i++)
					{
						if (array.GetValue(i) == null) array.SetValue(Activator.CreateInstance(f.FieldType.GetElementType()), i);
						FillSerializable(array.GetValue(i), depth + 1);
					}
				}
			}
		}

		// An Inspector value; Button's onClick takes Object.Method or Object.Method(argument), a persistent call.
		static void Assign(Component c, string key, string value)
		{
			if (c is UI.Button button && key == "onClick")
			{
				button.onClick.persistent.Add(() => Call(value));
				return;
			}
			Type type = c.GetType();
			PropertyInfo p = type.GetProperty(key);
			if (p != null) p.SetValue(c, Convert(value, p.PropertyType));
			else
			{
				FieldInfo f = Fields(type).First(x => x.Name == key);
				f.SetValue(c, Convert(value, f.FieldType));
			}
		}

		static void Call(string call)
		{
			int open = call.IndexOf('(');
			string target = open < 0 ? call : call.Substring(0, open);
			string arg = open < 0 ? null : call.Substring(open + 1, call.Length - open - 2);
			string objectName = target.Substring(0, target.LastIndexOf('.')), method = target.Substring(target.LastIndexOf('.') + 1);
			GameObject g = Driver.objects.First(o => o.name == objectName);
			foreach (var b in g.components.OfType<MonoBehaviour>())
			{
				MethodInfo m = b.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
				if (m == null) continue;
				m.Invoke(b, arg == null ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType) });
				return;
			}
		}

		static object Convert(string value, Type type)
		{
			var inv = CultureInfo.InvariantCulture;
			if (type == typeof(int)) return int.Parse(value, inv);
			if (type == typeof(float)) return float.Parse(value, inv);
			if (type == typeof(bool)) return bool.Parse(value);
			if (type == typeof(Color))
			{
				float[] c = value.Split(',').Select(x => float.Parse(x, inv)).ToArray();
				return new Color(c[0], c[1], c[2], c[3]);
			}
			if (type == typeof(Vector2) || type == typeof(Vector3))
			{
				float[] v = value.Split(',').Select(x => float.Parse(x, inv)).ToArray();
				return type == typeof(Vector2) ? (object)new Vector2(v[0], v[1]) : new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0);
			}
			if (type.IsArray)
			{
				string[] items = value.Split(';');
				var array = Array.CreateInstance(type.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++) array.SetValue(Convert(items[i], type.GetElementType()), i);
				return array;
			}
			if (typeof(Object).IsAssignableFrom(type)) return Resources.Load(value, type);
			return value;
		}
	}
}
