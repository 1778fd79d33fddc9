// Stand-in for Unity's Transform and RectTransform: parent and ordered children, local position/rotation/scale,
// world values through the parents (world = parent's matrix applied to the local values: scale, then
// rotation, then translation). Setting the parent keeps the world position, rotation and lossy scale
// (localScale = lossyScale / new parent's lossyScale, componentwise), like Unity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform parentT;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		internal Vector3 localScl = new Vector3(1f, 1f, 1f);

		// ---- hierarchy ----

		public Transform parent
		{
			get { return parentT; }
			set { SetParent(value); }
		}

		// Unity's parent setter: the world position, rotation and lossy scale stay.
		void SetParent(Transform newParent)
		{
			if (ReferenceEquals(newParent, parentT))
				return;
			for (Transform p = newParent; (object)p != null; p = p.parentT)
			{
				if (ReferenceEquals(p, this))
				{
					Debug.LogError("Cannot set the parent of " + name + ": it would be its own ancestor");
					return;
				}
			}
			Vector3 wPos = position;
			Quaternion wRot = rotation;
			Vector3 wScale = lossyScale;
			bool wasActive = go.activeInHierarchy;

			if ((object)parentT != null)
				Engine.RemoveRef(parentT.children, this);
			parentT = newParent;
			if ((object)newParent != null)
				newParent.children.Add(this);

			position = wPos;
			rotation = wRot;
			if ((object)newParent != null)
			{
				Vector3 ps = newParent.lossyScale;
				localScl = new Vector3(
					ps.x != 0f ? wScale.x / ps.x : localScl.x,
					ps.y != 0f ? wScale.y / ps.y : localScl.y,
					ps.z != 0f ? wScale.z / ps.z : localScl.z);
			}
			else
			{
				localScl = wScale;
			}

			if ((object)newParent != null && newParent.go.isAsset && !go.isAsset)
				Engine.MakeAsset(go);
			else if (wasActive != go.activeInHierarchy)
				Engine.RefreshTree(go);
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			if (index < 0 || index >= children.Count)
				throw new UnityException("Transform child out of bounds");
			return children[index];
		}

		// Unity 4.6's FindChild is Find: a direct child by name, or a path "a/b" below this one; inactive ones too.
		public Transform FindChild(string name)
		{
			if (name == null)
				return null;
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
				{
					if (c.go.name == part && !c.destroyed)
					{
						next = c;
						break;
					}
				}
				if ((object)next == null)
					return null;
				t = next;
			}
			return t;
		}

		public void SetAsLastSibling()
		{
			if ((object)parentT == null)
				return;
			Engine.RemoveRef(parentT.children, this);
			parentT.children.Add(this);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		// AddComponent<RectTransform> on a plain object: the RectTransform takes this Transform's place.
		internal void ReplaceWith(Transform other)
		{
			other.localPos = localPos;
			other.localRot = localRot;
			other.localScl = localScl;
			other.parentT = parentT;
			other.children = children;
			if ((object)parentT != null)
				parentT.children[Engine.IndexOfRef(parentT.children, this)] = other;
			foreach (Transform c in children)
				c.parentT = other;
			children = new List<Transform>();
			parentT = null;
			GameObject g = go;
			int index = Engine.IndexOfRef(g.components, (Component)this);
			g.components[index] = other;
			other.go = g;
			g.tr = other;
			destroyed = true;
		}

		// ---- local values ----

		public Vector3 localPosition
		{
			get { return localPos; }
			set { localPos = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRot.eulerAngles; }
			set { localRot = Quaternion.Euler(value); }
		}

		public Vector3 localScale
		{
			get { return localScl; }
			set { localScl = value; }
		}

		// ---- world values ----

		// This transform's matrix applied to a point of its local space.
		internal Vector3 TransformPointInternal(Vector3 v)
		{
			Vector3 p = localPos + localRot * Vector3.Scale(localScl, v);
			return (object)parentT == null ? p : parentT.TransformPointInternal(p);
		}

		internal Vector3 InverseTransformPointInternal(Vector3 w)
		{
			Vector3 p = (object)parentT == null ? w : parentT.InverseTransformPointInternal(w);
			Vector3 r = Quaternion.Inverse(localRot) * (p - localPos);
			return new Vector3(
				localScl.x != 0f ? r.x / localScl.x : 0f,
				localScl.y != 0f ? r.y / localScl.y : 0f,
				localScl.z != 0f ? r.z / localScl.z : 0f);
		}

		public Vector3 position
		{
			get { return (object)parentT == null ? localPos : parentT.TransformPointInternal(localPos); }
			set { localPos = (object)parentT == null ? value : parentT.InverseTransformPointInternal(value); }
		}

		public Quaternion rotation
		{
			get { return (object)parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = (object)parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get { return (object)parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl); }
		}

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
		}
	}

	// Unity UI objects' transform (no layout: sizeDelta is kept, localPosition is the position).
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message)
		{
		}
	}
}
