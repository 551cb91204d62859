// Stand-in for UnityEngine's Rect, Bounds, Ray, Plane, RaycastHit, LayerMask and Hash128 (the engine is not rebuilt).
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		/// <summary>
		/// These edges are read-only here; in Unity, setting xMin or the others moves that edge and
		/// resizes the rect.
		/// </summary>
		public float xMin => x;
		public float yMin => y;
		public float xMax => x + width;
		public float yMax => y + height;
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 extents;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

		public Vector3 size => extents * 2f;
		public Vector3 min => center - extents;
		public Vector3 max => center + extents;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }

		public Vector3 GetPoint(float distance) => origin + direction * distance;
	}

	public struct Plane
	{
		public Vector3 normal;
		public float distance;

		public Plane(Vector3 inNormal, Vector3 inPoint) { normal = inNormal.normalized; distance = -Vector3.Dot(normal, inPoint); }

		public bool Raycast(Ray ray, out float enter)
		{
			float vdot = Vector3.Dot(ray.direction, normal);
			float ndot = -Vector3.Dot(ray.origin, normal) - distance;
			if (Math.Abs(vdot) < 1e-6f)
			{
				enter = 0f;
				return false;
			}
			enter = ndot / vdot;
			return enter > 0f;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Transform transform { get; internal set; }
	}

	public struct LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };

		public int value;

		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
		public static implicit operator int(LayerMask m) => m.value;

		public static string LayerToName(int layer) => layer >= 0 && layer < 32 ? names[layer] : "";

		public static int NameToLayer(string layerName)
		{
			int i = Array.IndexOf(names, layerName);
			if (i >= 0 || string.IsNullOrEmpty(layerName))
				return i;
			// An unknown name takes the first free user layer from 8 up, and that index is
			// returned; Unity returns -1 for a layer name that is not defined.
			i = Array.IndexOf(names, "", 8);
			if (i >= 0)
				names[i] = layerName;
			return i;
		}
	}

	public struct Hash128
	{
		ulong hi;
		ulong lo;

		public static Hash128 Parse(string hashString)
		{
			string s = hashString.PadRight(32, '0');
			return new Hash128 { hi = ulong.Parse(s.Substring(0, 16), NumberStyles.HexNumber), lo = ulong.Parse(s.Substring(16, 16), NumberStyles.HexNumber) };
		}

		public static bool operator ==(Hash128 a, Hash128 b) => a.hi == b.hi && a.lo == b.lo;
		public static bool operator !=(Hash128 a, Hash128 b) => !(a == b);
		public override bool Equals(object o) => o is Hash128 h && this == h;
		public override int GetHashCode() => HashCode.Combine(hi, lo);
		public override string ToString() => hi.ToString("x16") + lo.ToString("x16");
	}
}
