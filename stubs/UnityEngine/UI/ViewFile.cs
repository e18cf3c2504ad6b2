// View-file reader for the stand-in engine (replaces Unity's prefab assets, which are not available here).
// Format (DESIGN 3.3): an indentation tree of "name : Comp, Comp" lines (two spaces a level) and ".x = v" /
// ".Comp.event += @path.Method" lines that set values on the object above. Bad lines are logged and skipped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.U2D;
using UnityEngine.UI;

namespace UnityEngine
{
	public class ViewFile
	{
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		class Node
		{
			public GameObject go;
			public int line;
			public readonly List<Node> children = new List<Node>();
		}

		class Setting
		{
			public Node node;
			public int line;
			public string lhs, rhs;
			public bool add;
		}

		readonly string m_File;
		GameObject m_Root;
		readonly HashSet<(object, string)> m_Explicit = new HashSet<(object, string)>();

		ViewFile(string file) { m_File = Path.GetRelativePath(AppContext.BaseDirectory, file); }

		/// <summary>Reads a view file into a template GameObject (not in the scene); null when it has no root.</summary>
		public static GameObject Load(string file)
		{
			return new ViewFile(file).Build(File.ReadAllLines(file));
		}

		void Error(int line, string message) { Debug.LogError($"{m_File}:{line}: {message}"); }

		GameObject Build(string[] lines)
		{
			var stack = new List<Node>();
			var settings = new List<Setting>();
			var actives = new List<Setting>();
			Node rootNode = null;
			for (int i = 0; i < lines.Length; i++)
			{
				int lineNo = i + 1;
				string raw = lines[i].Replace("\t", "  ").TrimEnd('\r', ' ');
				string text = raw.TrimStart(' ');
				if (text.Length == 0 || text.StartsWith("#")) continue;
				int level = (raw.Length - text.Length) / 2;
				if (text[0] == '.')
				{
					if (stack.Count == 0) { Error(lineNo, "a value line before the root object"); continue; }
					int owner = Math.Min(level - 1, stack.Count - 1);
					if (owner < 0) { Error(lineNo, "a value line must be indented under its object"); continue; }
					int eq = text.IndexOf('=');
					if (eq < 0) { Error(lineNo, "expected '.name = value' or '.Comp.event += @path.Method'"); continue; }
					var s = new Setting { node = stack[owner], line = lineNo, lhs = text.Substring(1, eq - 1).Trim(), rhs = text.Substring(eq + 1).Trim() };
					if (s.lhs.EndsWith("+")) { s.add = true; s.lhs = s.lhs.TrimEnd('+').Trim(); }
					(s.lhs == "active" ? actives : settings).Add(s);
					continue;
				}
				int colon = text.IndexOf(':');
				string name = (colon < 0 ? text : text.Substring(0, colon)).Trim();
				if (rootNode == null)
				{
					if (level != 0) Error(lineNo, "the root object must not be indented");
					rootNode = new Node { go = GameObject.CreateTemplate(name), line = lineNo };
					m_Root = rootNode.go;
					stack.Add(rootNode);
				}
				else
				{
					if (level == 0) { Error(lineNo, $"a second root object '{name}' (only one root a file)"); continue; }
					if (level > stack.Count) { Error(lineNo, "indented more than one level below its parent"); level = stack.Count; }
					stack.RemoveRange(level, stack.Count - level);
					Node parent = stack[level - 1];
					// under a RectTransform (a UI object) every object gets one, as in Unity
					var node = new Node { go = parent.go.transform is RectTransform ? new GameObject(name, typeof(RectTransform)) : new GameObject(name), line = lineNo };
					node.go.transform.SetParent(parent.go.transform);
					parent.children.Add(node);
					stack.Add(node);
				}
				Node current = stack[stack.Count - 1];
				if (colon >= 0)
					foreach (string compName in text.Substring(colon + 1).Split(','))
						AddComponent(current, compName.Trim(), lineNo);
			}
			if (rootNode == null) { Debug.LogError($"{m_File}: no root object"); return null; }

			MakeRectsForFields(rootNode);
			foreach (Setting s in settings) Apply(s);
			BindByName(rootNode);
			foreach (Node n in Walk(rootNode))
				foreach (Graphic g in n.go.GetComponents<Graphic>())
					g.Rebuild();
			foreach (Setting s in actives)
			{
				if (bool.TryParse(s.rhs, out bool active)) s.node.go.SetActive(active);
				else Error(s.line, $"'.active' takes true or false, not '{s.rhs}'");
			}
			return m_Root;
		}

		static IEnumerable<Node> Walk(Node node)
		{
			yield return node;
			foreach (Node child in node.children)
				foreach (Node n in Walk(child))
					yield return n;
		}

		void AddComponent(Node node, string compName, int line)
		{
			if (compName.Length == 0 || compName == "Transform") return;
			Type type = FindComponentType(compName);
			if (type == null) { Error(line, $"unknown component type '{compName}'"); return; }
			if (type.IsAbstract) { Error(line, $"component type '{compName}' is abstract"); return; }
			node.go.AddComponent(type);
			// Here every UIBehaviour gets a RectTransform. In Unity only components that require
			// one, such as Graphic, add it, so an EventSystem (a UIBehaviour without that
			// requirement) keeps a plain Transform there but gets a RectTransform here.
			if (typeof(UIBehaviour).IsAssignableFrom(type)) node.go.AddComponent(typeof(RectTransform));
		}

		// ---- component types by name (Game, Stubs and any other loaded non-framework assembly) ----

		static Dictionary<string, Type> s_Types;

		static Type FindComponentType(string name)
		{
			if (s_Types == null || !s_Types.ContainsKey(name)) s_Types = ScanTypes();
			return s_Types.TryGetValue(name, out Type t) ? t : null;
		}

		static Dictionary<string, Type> ScanTypes()
		{
			var map = new Dictionary<string, Type>();
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				string an = asm.GetName().Name ?? "";
				if (asm.IsDynamic || an.StartsWith("System") || an.StartsWith("Microsoft") || an.StartsWith("xunit")
					|| an == "netstandard" || an == "mscorlib") continue;
				Type[] types;
				try { types = asm.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
				foreach (Type t in types)
				{
					if (!typeof(Component).IsAssignableFrom(t)) continue;
					// A component type is found by its C# full name or short name, and for a short
					// name the first assembly scanned wins. Unity prefabs refer to their scripts
					// by asset reference, not by class name.
					map[t.FullName] = t;
					map.TryAdd(t.Name, t);
				}
			}
			return map;
		}

		// ---- values ----

		void Apply(Setting s)
		{
			GameObject go = s.node.go;
			try
			{
				if (!s.add)
				{
					switch (s.lhs)
					{
						case "layer": go.layer = int.Parse(s.rhs, CultureInfo.InvariantCulture); return;
						case "tag": go.tag = (string)Parse(s.rhs, typeof(string), s.line); return;
						case "localPosition": go.transform.localPosition = (Vector3)Parse(s.rhs, typeof(Vector3), s.line); return;
						case "localEulerAngles": go.transform.localEulerAngles = (Vector3)Parse(s.rhs, typeof(Vector3), s.line); return;
						case "localScale": go.transform.localScale = (Vector3)Parse(s.rhs, typeof(Vector3), s.line); return;
					}
				}
				int dot = s.lhs.IndexOf('.');
				if (dot < 0) { Error(s.line, $"unknown object value '.{s.lhs}' (use .Component.field)"); return; }
				string compName = s.lhs.Substring(0, dot), member = s.lhs.Substring(dot + 1);
				Component comp = FindComponent(s.node, compName);
				if (comp == null) { Error(s.line, $"'{go.name}' has no component '{compName}'"); return; }
				if (s.add) AddPersistentCall(comp, member, s.rhs, s.line);
				else SetMember(comp, member, s.rhs, s.line);
			}
			catch (Exception e)
			{
				Error(s.line, $"cannot apply '.{s.lhs}': {e.Message}");
			}
		}

		Component FindComponent(Node node, string compName)
		{
			Type type = compName == "Transform" ? typeof(Transform) : FindComponentType(compName);
			return type == null ? null : node.go.GetComponent(type);
		}

		void SetMember(Component comp, string member, string rhs, int line)
		{
			for (Type t = comp.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(member, AnyInstance | BindingFlags.DeclaredOnly);
				if (f != null)
				{
					f.SetValue(comp, Parse(rhs, f.FieldType, line));
					m_Explicit.Add((comp, f.Name));
					return;
				}
				PropertyInfo p = t.GetProperty(member, AnyInstance | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite)
				{
					p.SetValue(comp, Parse(rhs, p.PropertyType, line));
					return;
				}
			}
			Error(line, $"{comp.GetType().Name} has no field or settable property '{member}'");
		}

		/// <summary>Turns view text into a value of the given type.</summary>
		object Parse(string text, Type type, int line)
		{
			text = text.Trim();
			if (text == "null") return null;
			if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
			{
				Type elem = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				if (!(text.StartsWith("[") && text.EndsWith("]"))) throw new FormatException($"expected [v, v, ...] for {type.Name}");
				List<string> items = SplitTopLevel(text.Substring(1, text.Length - 2));
				IList list = type.IsArray ? Array.CreateInstance(elem, items.Count) : (IList)Activator.CreateInstance(type);
				for (int i = 0; i < items.Count; i++)
				{
					object v = Parse(items[i], elem, line);
					if (type.IsArray) list[i] = v; else list.Add(v);
				}
				return list;
			}
			if (type == typeof(string)) return Unquote(text);
			if (type == typeof(bool)) return bool.Parse(text);
			if (type.IsEnum) return Enum.Parse(type, text.Replace('|', ','), true);
			if (type.IsPrimitive || type == typeof(decimal)) return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
			if (type == typeof(Vector3) || type == typeof(Vector2) || type == typeof(Color) || type == typeof(Color32))
			{
				float[] n = Numbers(text);
				float N(int i, float d) => i < n.Length ? n[i] : d;
				if (type == typeof(Vector3)) return new Vector3(N(0, 0), N(1, 0), N(2, 0));
				if (type == typeof(Vector2)) return new Vector2(N(0, 0), N(1, 0));
				if (type == typeof(Color)) return new Color(N(0, 0), N(1, 0), N(2, 0), N(3, 1));
				return new Color32((byte)N(0, 0), (byte)N(1, 0), (byte)N(2, 0), (byte)N(3, 255));
			}
			if (type == typeof(Sprite))
			{
				string spec = Unquote(text);
				int colon = spec.IndexOf(':');
				if (colon < 0) throw new FormatException($"a sprite is written \"Atlas:sprite\", not '{text}'");
				SpriteAtlas atlas = Resources.Load<SpriteAtlas>("UI/Atlas/" + spec.Substring(0, colon));
				if (atlas == null) throw new FormatException($"no atlas Resources/UI/Atlas/{spec.Substring(0, colon)}.atlas");
				Sprite sprite = atlas.GetSprite(spec.Substring(colon + 1));
				if (sprite == null) throw new FormatException($"atlas {spec.Substring(0, colon)} has no sprite '{spec.Substring(colon + 1)}'");
				return sprite;
			}
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				if (!text.StartsWith("@")) throw new FormatException($"expected @path for a {type.Name}, not '{text}'");
				GameObject target = ResolvePath(text.Substring(1));
				if (target == null) throw new FormatException($"no object at '{text}'");
				object value = AsType(target, type);
				if (value == null) throw new FormatException($"'{text}' has no {type.Name}");
				return value;
			}
			throw new FormatException($"values of type {type.Name} are not supported in views");
		}

		static object AsType(GameObject go, Type type)
		{
			if (type == typeof(GameObject)) return go;
			if (type == typeof(RectTransform)) return go.transform as RectTransform ?? go.AddComponent(typeof(RectTransform));
			if (type.IsInstanceOfType(go.transform)) return go.transform;
			Component c = go.GetComponent(type);
			return c == null ? null : c;
		}

		GameObject ResolvePath(string path)
		{
			path = path.Trim();
			if (path == "" || path == ".") return m_Root;
			if (path.StartsWith("./")) path = path.Substring(2);
			Transform t = m_Root.transform.Find(path);
			return t == null ? null : t.gameObject;
		}

		static string Unquote(string text)
		{
			if (!(text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')) return text;
			var sb = new StringBuilder();
			for (int i = 1; i < text.Length - 1; i++)
			{
				char c = text[i];
				if (c == '\\' && i + 1 < text.Length - 1)
				{
					c = text[++i];
					if (c == 'n') c = '\n'; else if (c == 't') c = '\t';
				}
				sb.Append(c);
			}
			return sb.ToString();
		}

		static float[] Numbers(string text)
		{
			if (!(text.StartsWith("(") && text.EndsWith(")"))) throw new FormatException($"expected (x, y, z), not '{text}'");
			return text.Substring(1, text.Length - 2).Split(',')
				.Select(x => float.Parse(x.Trim(), CultureInfo.InvariantCulture)).ToArray();
		}

		/// <summary>Splits on commas that are not inside quotes, parentheses or brackets.</summary>
		static List<string> SplitTopLevel(string text)
		{
			var items = new List<string>();
			int depth = 0, start = 0;
			bool quoted = false;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '"' && (i == 0 || text[i - 1] != '\\')) quoted = !quoted;
				else if (quoted) continue;
				else if (c == '(' || c == '[') depth++;
				else if (c == ')' || c == ']') depth--;
				else if (c == ',' && depth == 0) { items.Add(text.Substring(start, i - start).Trim()); start = i + 1; }
			}
			string last = text.Substring(start).Trim();
			if (last.Length > 0 || items.Count > 0) items.Add(last);
			return items;
		}

		// ---- persistent calls: ".Comp.event += @path[.Component].Method[(constant)]" ----

		void AddPersistentCall(Component comp, string member, string rhs, int line)
		{
			UnityEventBase evt = GetEvent(comp, member);
			if (evt == null) { Error(line, $"{comp.GetType().Name} has no event '{member}'"); return; }
			if (!rhs.StartsWith("@")) { Error(line, $"expected @path.Method after +=, not '{rhs}'"); return; }
			string spec = rhs.Substring(1);
			string argument = null;
			if (spec.EndsWith(")"))
			{
				int depth = 0, open = -1;
				for (int i = spec.Length - 1; i >= 0 && open < 0; i--)
				{
					if (spec[i] == ')') depth++;
					else if (spec[i] == '(' && --depth == 0) open = i;
				}
				if (open < 0) { Error(line, "unbalanced parentheses"); return; }
				argument = spec.Substring(open + 1, spec.Length - open - 2).Trim();
				spec = spec.Substring(0, open);
			}
			int lastDot = spec.LastIndexOf('.');
			if (lastDot < 0) { Error(line, $"expected @path.Method, not '{rhs}'"); return; }
			string method = spec.Substring(lastDot + 1).Trim(), targetSpec = spec.Substring(0, lastDot);

			Object target = null;
			int compDot = targetSpec.LastIndexOf('.');
			if (compDot >= 0)
			{
				GameObject go = ResolvePath(targetSpec.Substring(0, compDot));
				Type ct = FindComponentType(targetSpec.Substring(compDot + 1).Trim());
				if (go != null && ct != null) target = go.GetComponent(ct);
			}
			if (target == null)
			{
				GameObject go = ResolvePath(targetSpec);
				if (go == null) { Error(line, $"no object at '@{targetSpec}'"); return; }
				target = go;
				if (!HasMethod(typeof(GameObject), method))
					target = go.GetComponents<Component>().FirstOrDefault(c => HasMethod(c.GetType(), method));
				if (target == null) { Error(line, $"'@{targetSpec}' has no method '{method}'"); return; }
			}
			else if (!HasMethod(target.GetType(), method)) { Error(line, $"{target.GetType().Name} has no method '{method}'"); return; }

			evt.AddPersistentCall(new PersistentCall
			{
				target = target,
				methodName = method,
				dynamicArgument = argument == null && evt.ValueType != null,
				argument = argument == "" ? null : argument,
			});
		}

		static bool HasMethod(Type type, string name)
		{
			return type.GetMethods(AnyInstance).Any(m => m.Name == name && m.GetParameters().Length <= 1);
		}

		static UnityEventBase GetEvent(Component comp, string member)
		{
			for (Type t = comp.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(member, AnyInstance | BindingFlags.DeclaredOnly);
				if (f != null && typeof(UnityEventBase).IsAssignableFrom(f.FieldType))
					return (UnityEventBase)f.GetValue(comp) ?? Create(f.FieldType, e => f.SetValue(comp, e));
				PropertyInfo p = t.GetProperty(member, AnyInstance | BindingFlags.DeclaredOnly);
				if (p != null && p.CanRead && typeof(UnityEventBase).IsAssignableFrom(p.PropertyType))
					return (UnityEventBase)p.GetValue(comp);
			}
			if (comp is EventTrigger trigger && Enum.TryParse(member, out EventTriggerType id))
			{
				EventTrigger.Entry entry = trigger.triggers.FirstOrDefault(e => e.eventID == id);
				if (entry == null) trigger.triggers.Add(entry = new EventTrigger.Entry { eventID = id });
				return entry.callback;
			}
			return null;
		}

		static UnityEventBase Create(Type type, Action<UnityEventBase> store)
		{
			var e = (UnityEventBase)Activator.CreateInstance(type);
			store(e);
			return e;
		}

		// ---- name binding ----

		/// <summary>Every serialized GameObject/Component field left unset on any component is bound to the
		/// first descendant (depth first) with the field's name. Arrays are never bound.</summary>
		void BindByName(Node rootNode)
		{
			// Unity never fills a reference by matching a child's name: an unset prefab field
			// stays null. This stub fills it with the first descendant of that name. A field set
			// by a value line is skipped, and so is one that is already non-null.
			foreach (Node node in Walk(rootNode))
				foreach (Component comp in node.go.GetComponents<Component>())
					for (Type t = comp.GetType(); t != null && t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
						{
							if (!IsSerialized(f)) continue;
							if (f.FieldType != typeof(GameObject) && !typeof(Component).IsAssignableFrom(f.FieldType)) continue;
							if (m_Explicit.Contains((comp, f.Name)) || f.GetValue(comp) != null) continue;
							object value = FindDescendant(node, f.Name, f.FieldType);
							if (value != null) f.SetValue(comp, value);
						}
		}

		/// <summary>An object that a RectTransform field will be bound to by name gets a RectTransform now, before
		/// any value refers to its Transform.</summary>
		void MakeRectsForFields(Node rootNode)
		{
			foreach (Node node in Walk(rootNode))
				foreach (Component comp in node.go.GetComponents<Component>())
					for (Type t = comp.GetType(); t != null && t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
							if (f.FieldType == typeof(RectTransform) && IsSerialized(f))
								FindDescendant(node, f.Name, typeof(RectTransform));
		}

		static bool IsSerialized(FieldInfo f)
		{
			return !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null);
		}

		static object FindDescendant(Node node, string name, Type type)
		{
			foreach (Node child in node.children)
			{
				if (child.go.name == name)
				{
					object value = AsType(child.go, type);
					if (value != null) return value;
				}
				object deeper = FindDescendant(child, name, type);
				if (deeper != null) return deeper;
			}
			return null;
		}
	}
}
