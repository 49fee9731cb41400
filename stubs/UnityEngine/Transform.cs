// Stand-in for Unity's Transform: the hierarchy with local and world position, rotation and scale.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform parentRef;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parentRef; } set { SetParent(value, true); } }
		public Transform root { get { Transform t = this; while (t.parentRef != null) t = t.parentRef; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
			bool wasActive = gameObject.activeInHierarchy;
			if (parentRef != null) parentRef.children.Remove(this);
			parentRef = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = pos; rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			bool isActive = gameObject.activeInHierarchy;
			if (!wasActive && isActive) Engine.Activate(gameObject);
			else if (wasActive && !isActive) Engine.Deactivate(gameObject);
		}
		static float Div(float a, float b) { return b == 0f ? a : a / b; }
		public void DetachChildren() { foreach (Transform c in children.ToArray()) c.SetParent(null, true); }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }

		public Vector3 position
		{
			get { return parentRef == null ? localPosition : parentRef.TransformPoint(localPosition); }
			set { localPosition = parentRef == null ? value : parentRef.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentRef == null ? localRotation : parentRef.rotation * localRotation; }
			set { localRotation = parentRef == null ? value : Quaternion.Inverse(parentRef.rotation) * value; }
		}
		/// <summary>
		/// This stub multiplies the scales of each level component by component and ignores any
		/// rotation between levels. Unity's lossyScale also folds in non-uniform parent scales
		/// under rotated children, so under such a parent, TransformPoint and InverseTransformPoint
		/// here can differ from Unity's.
		/// </summary>
		public Vector3 lossyScale { get { return parentRef == null ? localScale : Vector3.Scale(parentRef.lossyScale, localScale); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo) { position += relativeTo == Space.Self ? TransformDirection(translation) : translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }
		public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(float x, float y, float z, Space relativeTo) { Rotate(new Vector3(x, y, z), relativeTo); }
		public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
			else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
		}
		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(dir, worldUp);
		}
	}
}
