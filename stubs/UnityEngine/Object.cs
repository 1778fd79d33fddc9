// Stand-in for Unity's UnityEngine.Object: the base of every engine object (GameObjects, components, assets).
// A destroyed object equals null (== and the implicit bool), as in Unity. Instantiate clones a GameObject
// hierarchy (see Cloner.cs), Destroy is deferred to the end of the frame (see Engine.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextId = 1;

		[NonSerialized] internal int instanceId;
		[NonSerialized] internal bool destroyed;
		[NonSerialized] internal bool destroyPending;
		[NonSerialized] string objectName = "";

		public Object()
		{
			instanceId = nextId++;
		}

		// Instantiate of a plain asset (not a GameObject or component): a field-by-field copy.
		internal Object MemberwiseCopy()
		{
			Object o = (Object)MemberwiseClone();
			o.instanceId = nextId++;
			o.destroyed = false;
			o.destroyPending = false;
			return o;
		}

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (o == null && other != null)
				return false;
			return this == o;
		}

		public override int GetHashCode()
		{
			return instanceId;
		}

		internal static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		// ---- Instantiate ----

		public static Object Instantiate(Object original)
		{
			return Cloner.Instantiate(original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Instantiate(original, true, position, rotation);
		}

		// ---- Destroy ----

		public static void Destroy(Object obj)
		{
			Engine.QueueDestroy(obj);
		}

		// ---- Find ----

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in Engine.FindLive(type, true))
				return o;
			return null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (Object o in Engine.FindLive(type, false))
				found.Add(o);
			// An array of the asked type, so that "as T[]" works as in Unity.
			Array arr = Array.CreateInstance(typeof(Object).IsAssignableFrom(type) ? type : typeof(Object), found.Count);
			for (int i = 0; i < found.Count; i++)
				arr.SetValue(found[i], i);
			return (Object[])arr;
		}
	}
}
