// Stand-in for the engine's Transform: a hierarchy of local position, rotation and scale, with the
// world values worked out through the parents.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform _parent;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale (_parent.lossyScale, localScale); } }

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.TransformPoint (localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse (_parent.rotation) * value; }
		}

		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }
		public Vector3 InverseTransformPoint (Vector3 p) { return Divide (Quaternion.Inverse (rotation) * (p - position), lossyScale); }

		static Vector3 Divide (Vector3 v, Vector3 s) {
			return new Vector3 (s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}

		/// <summary>Setting the parent keeps the world position, rotation and scale.</summary>
		public Transform parent {
			get { return _parent; }
			set {
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				if (_parent != null) _parent.children.Remove (this);
				_parent = value;
				if (value != null) value.children.Add (this);
				position = pos;
				rotation = rot;
				localScale = _parent == null ? scale : Divide (scale, _parent.lossyScale);
			}
		}
		/// <summary>
		/// Keeps the local values, as Unity's SetParent with worldPositionStays false does, instead
		/// of keeping the world ones as the parent setter does.
		/// </summary>
		internal void SetParentLocal (Transform p) {
			_parent = p;
			if (p != null) p.children.Add (this);
		}

		/// <summary>Moves along the transform's own axes.</summary>
		public void Translate (Vector3 translation) { position += rotation * translation; }

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public IEnumerator GetEnumerator () { return new List<Transform> (children).GetEnumerator (); }
	}
}
