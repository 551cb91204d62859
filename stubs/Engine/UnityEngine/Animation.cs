// Stand-in for UnityEngine's Animator, Animation and AnimationCurve (the engine is not rebuilt): played states are recorded
// and their time advances with Time.time (one second per state, as there are no clips).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		const float StateLength = 1f;
		readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
		int state;
		float start = Time.time;

		public static int StringToHash(string name)
		{
			byte[] b = Encoding.UTF8.GetBytes(name);
			return (int)Crc32.Compute(b, 0, b.Length);
		}

		public void Play(string stateName) => Play(StringToHash(stateName), -1, 0f);

		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			state = stateNameHash;
			start = Time.time - normalizedTime * StateLength;
		}

		// The controller's states (a view key, states=A,B,C) that a bool set true plays in order, one StateLength each, the last held; set false, it returns to Idle.
		public string states;
		float chain_start = -1f;

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			if (chain_start >= 0f)
			{
				string[] chain = states.Split(',');
				int now = StringToHash(chain[Math.Min((int)((Time.time - chain_start) / StateLength), chain.Length - 1)]);
				if (now != state)
					Play(now, -1, 0f);
			}
			return new AnimatorStateInfo(state, (Time.time - start) / StateLength);
		}

		/// <summary>
		/// Always false in this stub, which has no transitions; in Unity it is true while a layer
		/// blends between states.
		/// </summary>
		public bool IsInTransition(int layerIndex) => false;
		public void SetBool(string name, bool value) => SetBool(StringToHash(name), value);

		public void SetBool(int id, bool value)
		{
			if (states != null && value && chain_start < 0f)
				chain_start = Time.time;
			else if (states != null && !value && chain_start >= 0f)
			{
				chain_start = -1f;
				Play("Idle");
			}
			bools[id] = value;
		}
		public bool GetBool(int id) => bools.TryGetValue(id, out bool v) && v;

		public void Rebind()
		{
			bools.Clear();
			state = 0;
			start = Time.time;
		}
	}

	public struct AnimatorStateInfo
	{
		internal AnimatorStateInfo(int hash, float time) { shortNameHash = hash; normalizedTime = time; }

		public int shortNameHash { get; }
		public float normalizedTime { get; }

		public bool IsName(string name) => Animator.StringToHash(name) == shortNameHash;
	}

	public abstract class TrackedReference
	{
	}

	public class AnimationState : TrackedReference
	{
		float t0, at, _speed = 1f;
		bool on;

		internal AnimationState(string name) { this.name = name; }

		public string name { get; set; }
		/// <summary>
		/// Every state lasts one second in this stub, where Unity gives the clip's length.
		/// </summary>
		public float length { get; internal set; } = 1f;
		public float weight { get; set; }
		public bool enabled { get => on; set { t0 = time; at = Time.time; on = value; } }
		public float speed { get => _speed; set { t0 = time; at = Time.time; _speed = value; } }
		public float time { get => on ? t0 + (Time.time - at) * _speed : t0; set { t0 = value; at = Time.time; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name] => states.Find(s => s.name == name);

		public bool Play(string animation)
		{
			// Unlike Unity, which returns false when no clip has that name, this stub adds a state
			// for any name and always returns true.
			AnimationState played = this[animation];
			if (played == null)
				states.Add(played = new AnimationState(animation));
			foreach (AnimationState s in states)
			{
				s.enabled = s == played;
				s.weight = s == played ? 1f : 0f;
			}
			played.time = 0f;
			return true;
		}

		public void Stop(string name)
		{
			AnimationState s = this[name];
			if (s != null)
			{
				s.enabled = false;
				s.time = 0f;
			}
		}

		public IEnumerator GetEnumerator() => states.GetEnumerator();
	}

	// Only held (a tween's shape): nothing here evaluates a curve.
	public class AnimationCurve
	{
	}
}
