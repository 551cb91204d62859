// Stand-in for UnityEngine's GameObject (the engine is not rebuilt): components, active state with Unity's message order, lookup by name/tag.
// Asset contract (stand-in API, not Unity): GameObject.CreateAsset(name) makes a prefab-like root that is not in the scene. Every object whose
// root is an asset is an asset too (children may be made with new GameObject(...) and parented under it): assets get no messages, can't run
// coroutines and are not found by Find/FindObjectOfType. Parent a child before adding components. Instantiate(asset) gives a live scene copy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool active = true, asset, keep;
		readonly Transform _t;

		public string tag = "Untagged";
		public int layer;
		public bool isStatic;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			this.asset = asset;
			_t = new Transform();
			_t.go = this;
			comps.Add(_t);
			if (!asset)
				Engine.Roots.Add(this);
		}

		// Stand-in API (not Unity): a prefab-like asset root; see the contract at the top of this file.
		public static GameObject CreateAsset(string name) => new GameObject(name, true);

		public Transform transform => _t;
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public Collider collider => GetComponent<Collider>();

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = _t; !(t is null); t = t.par)
					if (!t.go.active)
						return false;
				return true;
			}
		}

		// Active in hierarchy inside the scene (not an asset, not destroyed): the state that gets messages.
		internal bool Live
		{
			get
			{
				if (destroyed)
					return false;
				for (Transform t = _t; ; t = t.par)
				{
					if (!t.go.active)
						return false;
					if (t.par is null)
						return !t.go.asset;
				}
			}
		}

		public void SetActive(bool value)
		{
			if (value == active)
				return;
			bool was = Live;
			active = value;
			Engine.LiveChanged(this, was);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType)
		{
			var c = (Component)Activator.CreateInstance(componentType, true);
			c.go = this;
			comps.Add(c);
			if (c is MonoBehaviour b && Live)
				Engine.Activate(b);
			return c;
		}

		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => comps.FirstOrDefault(type.IsInstanceOfType);
		public T[] GetComponents<T>() => comps.OfType<T>().ToArray();
		public T GetComponentInChildren<T>(bool includeInactive = false) => Tree(includeInactive).SelectMany(g => g.comps).OfType<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Tree(includeInactive).SelectMany(g => g.comps).OfType<T>().ToArray();

		public T GetComponentInParent<T>()
		{
			for (Transform t = _t; !(t is null); t = t.par)
				if (t.go.activeInHierarchy && t.go.GetComponent<T>() is T c)
					return c;
			return default;
		}

		// This object and its descendants, depth first; without includeInactive only the active ones.
		internal IEnumerable<GameObject> Tree(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				yield break;
			var stack = new Stack<Transform>();
			stack.Push(_t);
			while (stack.Count > 0)
			{
				Transform t = stack.Pop();
				if (!includeInactive && !t.go.active)
					continue;
				yield return t.go;
				for (int i = t.children.Count - 1; i >= 0; i--)
					stack.Push(t.children[i]);
			}
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool found = false;
			if (Live)
				foreach (var b in comps.OfType<MonoBehaviour>().ToArray())
					found |= Engine.Send(b, methodName, value);
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			return Engine.LiveObjects().FirstOrDefault(g => PathIs(g.transform, path));
		}

		static bool PathIs(Transform t, string[] path)
		{
			int i = path.Length - 1;
			for (; i >= 0 && path[i].Length > 0; i--, t = t.parent)
				if (t == null || t.name != path[i])
					return false;
			return i < 0 || t == null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.LiveObjects().Where(g => g.tag == tag).ToArray();
	}
}
