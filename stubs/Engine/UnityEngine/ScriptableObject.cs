// Stand-in for UnityEngine's ScriptableObject (the engine is not rebuilt): a data object; CreateInstance sends Awake and OnEnable as Unity does.
using System;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			var o = (T)Activator.CreateInstance(typeof(T), true);
			Engine.Message(o, "Awake");
			Engine.Message(o, "OnEnable");
			return o;
		}
	}
}
