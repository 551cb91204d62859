// Stand-in for UnityEngine's Behaviour and MonoBehaviour (the engine is not rebuilt): enabled state, coroutines and Invoke timers run by Engine.Tick.
using System.Collections;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get => _enabled;
			set
			{
				if (_enabled == value)
					return;
				_enabled = value;
				if (this is MonoBehaviour b)
				{
					if (value && go.Live)
						Engine.Activate(b);
					else if (!value)
						Engine.Deactivate(b);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!go.Live)
			{
				Engine.Fail("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine(this, routine);
			Engine.coroutines.Add(c);
			Engine.Step(c);
			return c;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in Engine.coroutines)
				if (ReferenceEquals(c.owner, this) && c.root == routine)
					c.done = true;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
				routine.done = true;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Engine.coroutines)
				if (ReferenceEquals(c.owner, this))
					c.done = true;
		}

		public void Invoke(string methodName, float time) => Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, at = Time.time + time });

		public void CancelInvoke(string methodName) => Engine.timers.RemoveAll(t => ReferenceEquals(t.owner, this) && t.method == methodName);

		public bool IsInvoking(string methodName) => Engine.timers.Exists(t => ReferenceEquals(t.owner, this) && t.method == methodName);
	}
}
