// Stand-in for UnityEngine's Object (the engine is not rebuilt): a destroyed object equals null; Destroy runs at the end of the frame; Instantiate deep-clones.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";

		public virtual string name { get => _name; set => _name = value; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

		public static void Destroy(Object obj)
		{
			if (!(obj is null))
				Engine.doomed.Add(obj);
		}

		public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);

		public static void DestroyObject(Object obj) => Destroy(obj);

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			// A child marks its whole root tree as kept in this stub; Unity only honours
			// DontDestroyOnLoad on root objects and warns otherwise.
			if (!(g is null))
				g.transform.root.gameObject.keep = true;
		}

		public static Object Instantiate(Object original) => Engine.Clone(original, null);

		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null);

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
			=> (T)Engine.Clone(original, t => { t.position = position; t.rotation = rotation; });

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

		public static Object FindObjectOfType(Type type) => Engine.Found(type).FirstOrDefault();

		public static T[] FindObjectsOfType<T>() where T : Object => Engine.Found(typeof(T)).Cast<T>().ToArray();

		internal Object CloneRaw()
		{
			var o = (Object)MemberwiseClone();
			o.destroyed = false;
			return o;
		}

		public override string ToString() => name + " (" + GetType().FullName + ")";
	}
}
