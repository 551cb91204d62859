// Stand-in for the engine's player loop (not Unity API; the host drives it): sends the script messages, runs coroutines,
// Invoke timers, deferred destroys and scene loads. Exceptions from game messages are written to stderr and kept in Errors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Set by the host: makes the root objects of the scene with this build index.
		public static Action<int> SceneLoader;
		public static List<GameObject> Roots { get; } = new List<GameObject>();
		public static int LoadedScene { get; private set; } = -1;
		public static List<string> Errors { get; } = new List<string>();

		internal static int pendingScene = -1;
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<MonoBehaviour> ticking = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Timer> timers = new List<Timer>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static readonly Dictionary<(Type, string), MethodInfo> methods0 = new Dictionary<(Type, string), MethodInfo>();
		static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();

		internal sealed class Timer
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float at;
		}

		// One frame: scene load, Start, Update, coroutines, Invoke timers, LateUpdate, end of frame (WaitForEndOfFrame, destroys).
		public static void Tick(float dt)
		{
			Time.unscaledDeltaTime = dt;
			// dt is used whole; Unity caps deltaTime at Time.maximumDeltaTime.
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.unscaledTime += dt;
			Time.frameCount++;
			if (pendingScene >= 0)
				LoadScene();
			MonoBehaviour[] all = ticking.ToArray();
			foreach (MonoBehaviour b in all)
				if (b.live && !b.started)
				{
					b.started = true;
					Message(b, "Start");
				}
			foreach (MonoBehaviour b in all)
				if (b.live && b.started)
					Message(b, "Update");
			Resume(false);
			foreach (Timer t in timers.ToArray())
				if (t.owner.destroyed)
					timers.Remove(t);
				else if (Time.time >= t.at && timers.Remove(t))
					Message(t.owner, t.method, true);
			foreach (MonoBehaviour b in all)
				if (b.live && b.started)
					Message(b, "LateUpdate");
			Resume(true);
			while (doomed.Count > 0)
			{
				Object[] d = doomed.ToArray();
				doomed.Clear();
				foreach (Object o in d)
					DestroyNow(o);
			}
			ticking.RemoveAll(b => b.destroyed);
		}

		// Destroys every object and clears the stand-in's state (for tests between runs); SceneLoader stays.
		public static void Reset()
		{
			foreach (GameObject r in Roots.ToArray())
				DestroyNow(r);
			Roots.Clear();
			doomed.Clear();
			ticking.Clear();
			coroutines.Clear();
			timers.Clear();
			Errors.Clear();
			Application.quitRequested = false;
			pendingScene = LoadedScene = -1;
			Time.deltaTime = Time.unscaledDeltaTime = Time.time = Time.unscaledTime = 0f;
			Time.timeScale = 1f;
			Time.frameCount = 0;
			Time.clock.Restart();
		}

		static void LoadScene()
		{
			int index = pendingScene;
			pendingScene = -1;
			foreach (GameObject r in Roots.ToArray())
				if (!r.keep)
					DestroyNow(r);
			LoadedScene = index;
			SceneLoader?.Invoke(index);
			SceneManagement.SceneManager.Loaded(index);
		}

		internal static void Fail(string text)
		{
			Console.Error.WriteLine(text);
			Errors.Add(text);
			if (Errors.Count > 20)
				Errors.RemoveAt(0);
		}

		static object Call(Object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception e)
			{
				Fail(e.ToString());
				return null;
			}
		}

		static MethodInfo[] Methods(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo[] r))
			{
				var l = new List<MethodInfo>();
				for (Type t = type; t != typeof(Object) && t != null; t = t.BaseType)
					l.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
				methods[(type, name)] = r = l.ToArray();
			}
			return r;
		}

		static MethodInfo Method0(Type type, string name)
		{
			if (!methods0.TryGetValue((type, name), out MethodInfo m))
				methods0[(type, name)] = m = Methods(type, name).FirstOrDefault(x => x.GetParameters().Length == 0);
			return m;
		}

		// Sends a parameterless message (private too, found up the class chain); an IEnumerator result runs as a coroutine, as Unity does for Start.
		internal static void Message(Object o, string name, bool required = false)
		{
			MethodInfo m = Method0(o.GetType(), name);
			if (m == null && required)
				Fail("Trying to Invoke method: " + o.GetType().Name + "." + name + " couldn't be called.");
			if (m != null && Call(o, m, null) is IEnumerator e && o is MonoBehaviour b)
				b.StartCoroutine(e);
		}

		// SendMessage to one behaviour: a method with no parameter or one that takes the value.
		internal static bool Send(MonoBehaviour b, string name, object value)
		{
			foreach (MethodInfo m in Methods(b.GetType(), name))
			{
				ParameterInfo[] p = m.GetParameters();
				if (p.Length == 0 || p.Length == 1 && (value == null || p[0].ParameterType.IsInstanceOfType(value)))
				{
					Call(b, m, p.Length == 0 ? null : new[] { value });
					return true;
				}
			}
			return false;
		}

		// Awake once, then OnEnable if enabled and the object is live.
		internal static void Activate(MonoBehaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Type t = b.GetType();
				if (Method0(t, "Start") != null || Method0(t, "Update") != null || Method0(t, "LateUpdate") != null)
					ticking.Add(b);
				Message(b, "Awake");
			}
			if (b.enabled && !b.live && !b.destroyed && b.go.Live)
			{
				b.live = true;
				Message(b, "OnEnable");
			}
		}

		internal static void Deactivate(MonoBehaviour b)
		{
			if (b.live)
			{
				b.live = false;
				Message(b, "OnDisable");
			}
		}

		internal static void LiveChanged(GameObject g, bool was)
		{
			bool now = g.Live;
			if (was != now)
				SetLive(g, now);
		}

		// The object became live (or stopped being live): message its behaviours, then its active children.
		static void SetLive(GameObject g, bool on)
		{
			foreach (Component c in g.comps.ToArray())
				if (c is MonoBehaviour b)
				{
					if (!on)
					{
						Deactivate(b);
						b.StopAllCoroutines();
					}
					else if (g.Live)
						Activate(b);
				}
			foreach (Transform t in g.transform.children.ToArray())
				if (t.go.active)
					SetLive(t.go, on);
		}

		internal static void DestroyNow(Object o)
		{
			if (o is null || o.destroyed)
				return;
			if (o is GameObject g)
			{
				if (g.Live)
					SetLive(g, false);
				Kill(g);
				Transform t = g.transform;
				if (t.par is null)
					Roots.Remove(g);
				else
					t.par.children.Remove(t);
				t.par = null;
			}
			else if (o is Component c)
			{
				// A Transform is skipped silently here; Unity refuses to destroy one and logs an
				// error saying to destroy the GameObject instead.
				if (c is Transform)
					return;
				if (c is MonoBehaviour b)
				{
					Deactivate(b);
					b.StopAllCoroutines();
					if (b.awoken)
						Message(b, "OnDestroy");
				}
				c.go.comps.Remove(c);
				c.destroyed = true;
			}
			else
				o.destroyed = true;
		}

		static void Kill(GameObject g)
		{
			foreach (Component c in g.comps.ToArray())
			{
				if (c is MonoBehaviour b)
				{
					b.StopAllCoroutines();
					if (b.awoken)
						Message(b, "OnDestroy");
				}
				c.destroyed = true;
			}
			g.destroyed = true;
			foreach (Transform t in g.transform.children.ToArray())
				Kill(t.go);
		}

		internal static void Step(Coroutine c)
		{
			c.frame = Time.frameCount;
			while (!c.done)
			{
				IEnumerator e = c.stack.Peek();
				bool more;
				try
				{
					more = e.MoveNext();
				}
				catch (Exception x)
				{
					Fail(x.ToString());
					c.done = true;
					return;
				}
				if (c.done)
					return;
				if (!more)
				{
					c.stack.Pop();
					c.done = c.stack.Count == 0;
					if (c.done && c.waiter != null && !c.waiter.done && c.waiter.wait == c)
						Step(c.waiter);
					continue;
				}
				object y = e.Current;
				if (y is IEnumerator n)
				{
					c.stack.Push(n);
					continue;
				}
				c.wait = y;
				if (y is Coroutine k)
					k.waiter = c;
				if (y is WaitForSeconds w)
					c.until = Time.time + w.seconds;
				return;
			}
		}

		static void Resume(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && Ready(c, endOfFrame))
					Step(c);
			coroutines.RemoveAll(c => c.done);
		}

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			if (c.wait is WaitForEndOfFrame)
				return endOfFrame;
			if (endOfFrame || c.frame == Time.frameCount)
				return false;
			if (c.wait is WaitForSeconds)
				return Time.time >= c.until;
			if (c.wait is Coroutine k)
				return k.done;
			if (c.wait is AsyncOperation a)
				return a.isDone;
			return true;
		}

		internal static IEnumerable<GameObject> LiveObjects() => Roots.ToArray().SelectMany(r => r.Tree(false));

		internal static IEnumerable<Object> Found(Type type) => LiveObjects().SelectMany(g => g.comps.Prepend<Object>(g)).Where(type.IsInstanceOfType);

		// Instantiate: a copy of the whole object tree (or of a plain asset); references inside the tree point to the copies.
		internal static Object Clone(Object original, Action<Transform> place)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src is null)
			{
				Object o = original.CloneRaw();
				o.name = original.name + "(Clone)";
				CopyFields(original, o, new Dictionary<Object, Object>());
				return o;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree(src, map);
			foreach (KeyValuePair<Object, Object> kv in map)
			{
				if (kv.Value is GameObject g)
					g.asset = false;
				else if (!(kv.Key is Transform))
					CopyFields(kv.Key, kv.Value, map);
			}
			root.name = src.name + "(Clone)";
			Roots.Add(root);
			place?.Invoke(root.transform);
			if (root.Live)
				SetLive(root, true);
			return map[original];
		}

		static GameObject CloneTree(GameObject s, Dictionary<Object, Object> map)
		{
			var g = new GameObject(s.name, true) { active = s.active, tag = s.tag, layer = s.layer, isStatic = s.isStatic };
			Transform t = g.transform, st = s.transform;
			map[s] = g;
			map[st] = t;
			t.localPosition = st.localPosition;
			t.localRotation = st.localRotation;
			t.localScale = st.localScale;
			foreach (Component c in s.comps)
				if (!(c is Transform))
				{
					var n = (Component)Activator.CreateInstance(c.GetType(), true);
					n.go = g;
					g.comps.Add(n);
					map[c] = n;
					if (c is Behaviour b)
						((Behaviour)n).enabled = b.enabled;
				}
			foreach (Transform child in st.children)
			{
				Transform k = CloneTree(child.go, map).transform;
				k.par = t;
				t.children.Add(k);
			}
			return g;
		}

		// Copies the fields of the script classes (not the stand-in's bases): values, references (remapped into the copy), new arrays/lists;
		// other objects a fresh component already made for itself (field initialisers) are kept, and delegates are not copied, as in Unity.
		static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
		{
			object Map(object v) => v is Object u && map.TryGetValue(u, out Object r) ? r : v;
			foreach (FieldInfo f in Fields(src.GetType()))
			{
				object v = f.GetValue(src);
				if (v is Delegate)
					continue;
				if (v is Array a)
				{
					a = (Array)a.Clone();
					if (!a.GetType().GetElementType().IsValueType)
						for (int i = 0; i < a.Length; i++)
							a.SetValue(Map(a.GetValue(i)), i);
					v = a;
				}
				else if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
				{
					var n = (IList)Activator.CreateInstance(v.GetType());
					foreach (object e in l)
						n.Add(Map(e));
					v = n;
				}
				else if (v is Object)
					v = Map(v);
				else if (!(v is null || v is string || f.FieldType.IsValueType) && f.GetValue(dst) != null)
					continue;
				f.SetValue(dst, v);
			}
		}

		static FieldInfo[] Fields(Type type)
		{
			if (!fields.TryGetValue(type, out FieldInfo[] r))
			{
				var l = new List<FieldInfo>();
				// Every instance field is gathered, private and non-serialized ones too, so all of
				// them are copied; Unity's Instantiate copies only serialized fields.
				for (Type t = type; t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
					l.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
				fields[type] = r = l.ToArray();
			}
			return r;
		}
	}
}
