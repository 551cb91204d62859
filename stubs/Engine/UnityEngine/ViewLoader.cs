// Stand-in API (not in Unity): turns a view file, this stand-in's text form of a prefab, into an asset GameObject tree.
// One node a line, depth by indentation (a tab or two spaces a level): Name[!] [Component ...] [key=value ...]; a trailing ! makes the node inactive.
// The root takes the file's name, as a Unity prefab root does; key=value sets a public field/property of the first listed component having it
// (a Vector3 member takes x,y,z); layer=N sets the node's layer.
// key=@Child/Path refers to another object of the view (a serialized reference): that GameObject, or its component of the member's type.
// A Material member takes a shader name (material=Shader/Name): a material of that shader, as the prefab's material asset.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class ViewLoader
	{
		static readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();

		public static GameObject Load(string name, string text)
		{
			var path = new List<GameObject>();
			var links = new List<Action<GameObject>>();
			foreach (string raw in text.Split('\n'))
			{
				string line = raw.TrimEnd('\r', ' ', '\t');
				string body = line.TrimStart(' ', '\t');
				if (body.Length == 0)
				{
					continue;
				}
				string indent = line.Substring(0, line.Length - body.Length);
				int depth = indent.Count(c => c == '\t') + indent.Count(c => c == ' ') / 2;
				var tokens = Regex.Matches(body, "\\S+?=\"[^\"]*\"|\\S+").Select(m => m.Value).ToList();
				string nodeName = tokens[0].TrimEnd('!');
				GameObject go = depth == 0 ? GameObject.CreateAsset(name) : new GameObject(nodeName);
				if (depth > 0)
				{
					go.transform.SetParent(path[depth - 1].transform, false);
				}
				path.RemoveRange(depth, path.Count - depth);
				path.Add(go);
				var components = new List<Component>();
				foreach (string token in tokens.Skip(1))
				{
					int eq = token.IndexOf('=');
					if (token.StartsWith("layer="))
					{
						go.layer = int.Parse(token.Substring(6), CultureInfo.InvariantCulture);
					}
					else if (eq < 0)
					{
						Type type = FindType(token);
						components.Add(go.GetComponent(type) ?? go.AddComponent(type));
					}
					else
					{
						Set(components, token.Substring(0, eq), token.Substring(eq + 1), links);
					}
				}
				if (tokens[0].EndsWith("!"))
				{
					go.SetActive(false);
				}
			}
			GameObject root = path.Count > 0 ? path[0] : GameObject.CreateAsset(name);
			links.ForEach(link => link(root));
			return root;
		}

		static Type FindType(string typeName)
		{
			if (!_types.TryGetValue(typeName, out Type type))
			{
				type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
					.FirstOrDefault(t => (t.Name == typeName || t.FullName == typeName) && typeof(Component).IsAssignableFrom(t))
					?? throw new ArgumentException("View component type not found: " + typeName);
				_types[typeName] = type;
			}
			return type;
		}

		static void Set(List<Component> components, string key, string value, List<Action<GameObject>> links)
		{
			foreach (Component c in components)
			{
				MemberInfo m = c.GetType().GetField(key) ?? (MemberInfo)c.GetType().GetProperty(key);
				Type type = (m as FieldInfo)?.FieldType ?? (m as PropertyInfo)?.PropertyType;
				if (type == null)
				{
					continue;
				}
				Action<object> assign = v =>
				{
					if (m is FieldInfo f)
					{
						f.SetValue(c, v);
					}
					else
					{
						((PropertyInfo)m).SetValue(c, v);
					}
				};
				if (value.StartsWith("@"))
				{
					links.Add(root =>
					{
						GameObject target = root.transform.Find(value.Substring(1))?.gameObject ?? throw new ArgumentException("View reference not found: " + value);
						assign(type == typeof(GameObject) ? target : target.GetComponent(type));
					});
					return;
				}
				float[] xyz = type == typeof(Vector3) ? value.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray() : null;
				assign(xyz != null ? new Vector3(xyz[0], xyz[1], xyz[2]) : type == typeof(Material) ? new Material(Shader.Find(value.Trim('"'))) : value.StartsWith("\"") ? value.Trim('"') : type.IsEnum ? Enum.Parse(type, value, true) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
				return;
			}
			throw new ArgumentException("View member not found: " + key);
		}
	}
}
