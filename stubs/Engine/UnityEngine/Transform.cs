// Stand-in for UnityEngine's Transform (the engine is not rebuilt): the object tree and local position/rotation/scale, with world values through the parents.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform par;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform() { }

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

		public Transform parent { get => par; set => SetParent(value, true); }
		public Transform root { get { Transform t = this; while (!(t.par is null)) t = t.par; return t; } }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public void SetParent(Transform p) => SetParent(p, true);

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, par))
				return;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			bool was = go.Live;
			if (par is null)
				Engine.Roots.Remove(go);
			else
				par.children.Remove(this);
			par = p;
			if (!(p is null))
				p.children.Add(this);
			else if (!go.asset)
				Engine.Roots.Add(go);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				localScale = p is null ? scale : Div(scale, p.lossyScale);
			}
			Engine.LiveChanged(go, was);
		}

		public bool IsChildOf(Transform p)
		{
			for (Transform t = this; !(t is null); t = t.par)
				if (ReferenceEquals(t, p))
					return true;
			return false;
		}

		public Transform Find(string name) => Find(this, name.Split('/'), 0);


		static Transform Find(Transform t, string[] path, int i)
		{
			if (i == path.Length)
				return t;
			foreach (Transform c in t.children)
				if (c.name == path[i] && Find(c, path, i + 1) is Transform r)
					return r;
			return null;
		}

		public Vector3 position
		{
			get => par is null ? localPosition : par.TransformPoint(localPosition);
			set => localPosition = par is null ? value : par.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => par is null ? localRotation : par.rotation * localRotation;
			set => localRotation = par is null ? value : Quaternion.Inverse(par.rotation) * value;
		}

		public Vector3 lossyScale => par is null ? localScale : Mul(par.lossyScale, localScale);
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }
		public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }

		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 r = localPosition + localRotation * Mul(localScale, p);
			return par is null ? r : par.TransformPoint(r);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (!(par is null))
				p = par.InverseTransformPoint(p);
			return Div(Quaternion.Inverse(localRotation) * (p - localPosition), localScale);
		}

		static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
	}
}
