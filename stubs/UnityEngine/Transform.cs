// Stand-in for UnityEngine.Transform: a parent/child tree with local position, rotation and scale,
// and the world values derived from it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform up;
		Vector3 local;
		Quaternion localRot = Quaternion.identity;
		Vector3 scale = Vector3.one;

		public Transform parent
		{
			get { return up; }
			// Reparenting keeps world position and rotation but not world scale, unlike Unity,
			// which also changes localScale to keep the lossy scale.
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentLocal(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParentLocal(Transform value)
		{
			if (up != null) up.children.Remove(this);
			up = value;
			if (up != null) up.children.Add(this);
		}

		public Transform root { get { return up == null ? this : up.root; } }

		internal bool IsUnder(Transform t)
		{
			return this == (object)t || (up != null && up.IsUnder(t));
		}

		internal Vector3 lossyScale { get { return up == null ? scale : Vector3.Scale(up.lossyScale, scale); } }

		public Vector3 position
		{
			get { return up == null ? localPosition : up.rotation * Vector3.Scale(up.lossyScale, localPosition) + up.position; }
			set
			{
				if (up == null)
				{
					localPosition = value;
					return;
				}
				Vector3 l = Quaternion.Inverse(up.rotation) * (value - up.position);
				Vector3 s = up.lossyScale;
				localPosition = new Vector3(Div(l.x, s.x), Div(l.y, s.y), Div(l.z, s.z));
			}
		}

		static float Div(float a, float b)
		{
			return b == 0 ? 0 : a / b;
		}

		public Quaternion rotation
		{
			get { return up == null ? localRot : up.rotation * localRot; }
			set { localRot = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}

		public Vector3 localPosition
		{
			get { return local; }
			set { local = value; }
		}

		public Quaternion localRotation
		{
			get { return localRot; }
			set { localRot = value; }
		}

		public Vector3 localScale
		{
			get { return scale; }
			set { scale = value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		internal Vector3 TransformPoint(Vector3 p)
		{
			return rotation * Vector3.Scale(lossyScale, p) + position;
		}

		public void Translate(float x, float y, float z)
		{
			position = position + rotation * new Vector3(x, y, z);
		}

		/// <summary>
		/// Only a direct child with exactly this name is found, so a path with slashes gives null
		/// here, unlike Unity, which follows the path down the hierarchy.
		/// </summary>
		public Transform Find(string n)
		{
			foreach (Transform child in children)
			{
				if (child.name == n) return child;
			}
			return null;
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		internal override void CopyTo(Component copy)
		{
			Transform t = (Transform)copy;
			t.local = local;
			t.localRot = localRot;
			t.scale = scale;
		}
	}
}
