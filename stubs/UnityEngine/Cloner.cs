// Stand-in for Unity's Object.Instantiate: copies a whole GameObject hierarchy (objects, transforms, components).
// Each component is a new instance (so its non-serialized fields get their initializers, as in Unity), then its
// fields are copied: for the game's scripts the public instance fields of the types Unity serializes (no
// Dictionary, object, delegate, class of the game...; null arrays/lists become empty, as Unity's serializer makes
// them); for the stand-in types (this assembly) every instance field but [NonSerialized] and readonly ones.
// References to Objects inside the original hierarchy point at the clone's own parts; arrays and List<T> are
// new (elements remapped); a value with an internal CloneValue() hook gets that copy; other references are shared.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly engineAssembly = typeof(Object).Assembly;

		internal static Object Instantiate(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (Object.IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcRoot = original as GameObject;
			if ((object)srcRoot == null && original is Component)
				srcRoot = ((Component)original).go;
			if ((object)srcRoot == null)
			{
				Object copy = original.MemberwiseCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}

			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root;
			Engine.Suspend();
			try
			{
				root = CloneObjects(srcRoot, null, map);
				foreach (KeyValuePair<Object, Object> kv in map)
				{
					if (kv.Key is Component && !(kv.Key is Transform))
						CopyFields(kv.Key, kv.Value, kv.Key.GetType(), map);
				}
				root.name = srcRoot.name + "(Clone)";
				root.tr.localPos = place ? position : srcRoot.tr.position;
				root.tr.localRot = place ? rotation : srcRoot.tr.rotation;
			}
			finally
			{
				Engine.Resume();
			}
			Engine.RefreshTree(root);
			if (original is GameObject)
				return root;
			Object mapped;
			return map.TryGetValue(original, out mapped) ? mapped : root;
		}

		static GameObject CloneObjects(GameObject src, GameObject parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name);
			g.activeFlag = src.activeFlag;
			g.tag = src.tag;
			if (src.tr is RectTransform)
			{
				g.AddComponent(typeof(RectTransform));
				((RectTransform)g.tr).sizeDelta = ((RectTransform)src.tr).sizeDelta;
			}
			g.tr.localPos = src.tr.localPos;
			g.tr.localRot = src.tr.localRot;
			g.tr.localScl = src.tr.localScl;
			map[src] = g;
			map[src.tr] = g.tr;
			if ((object)parent != null)
			{
				g.tr.parentT = parent.tr;
				parent.tr.children.Add(g.tr);
			}
			foreach (Component c in src.components.ToArray())
			{
				if (c.destroyed || c is Transform)
					continue;
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				if (c is Behaviour)
					((Behaviour)nc).enabledFlag = ((Behaviour)c).enabledFlag;
				Engine.AttachComponent(g, nc);
				map[c] = nc;
			}
			foreach (Transform child in src.tr.children.ToArray())
			{
				if (!child.destroyed)
					CloneObjects(child.go, g, map);
			}
			return g;
		}

		static bool IsGameType(Type t)
		{
			return t.Assembly != engineAssembly;
		}

		static void CopyFields(object src, object dst, Type type, Dictionary<Object, Object> map)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component)
				&& t != typeof(Object) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
			{
				bool game = IsGameType(t);
				foreach (FieldInfo f in t.GetFields(FieldFlags))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false))
						continue;
					if (game && (!f.IsPublic || !IsSerializable(f.FieldType, true)))
						continue;
					object value = Convert(f.GetValue(src), f.FieldType, map, game);
					if (value == null ? !f.FieldType.IsValueType : f.FieldType.IsInstanceOfType(value))
						f.SetValue(dst, value);
				}
			}
		}

		static Type ListElement(Type t)
		{
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
		}

		// The field types Unity's serializer keeps (for the game's scripts).
		static bool IsSerializable(Type t, bool allowCollection)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string))
				return true;
			if (typeof(Object).IsAssignableFrom(t))
				return true;
			if (allowCollection)
			{
				if (t.IsArray && t.GetArrayRank() == 1)
					return IsSerializable(t.GetElementType(), false);
				Type e = ListElement(t);
				if (e != null)
					return IsSerializable(e, false);
			}
			return t.IsValueType && t.Assembly == engineAssembly;
		}

		static object Convert(object v, Type declared, Dictionary<Object, Object> map, bool game)
		{
			if (v == null)
			{
				if (game && declared.IsArray)
					return Array.CreateInstance(declared.GetElementType(), 0);
				if (game && ListElement(declared) != null)
					return Activator.CreateInstance(declared);
				return null;
			}
			Object o = v as Object;
			if ((object)o != null)
			{
				Object m;
				return map.TryGetValue(o, out m) ? m : v;
			}
			Type vt = v.GetType();
			if (vt.IsPrimitive || vt.IsEnum || v is string || vt.IsValueType)
				return v;
			if (vt.IsArray && vt.GetArrayRank() == 1)
			{
				Array a = (Array)v;
				Type e = vt.GetElementType();
				Array copy = Array.CreateInstance(e, a.Length);
				for (int i = 0; i < a.Length; i++)
					copy.SetValue(Convert(a.GetValue(i), e, map, game), i);
				return copy;
			}
			Type le = ListElement(vt);
			if (le != null)
			{
				IList list = (IList)Activator.CreateInstance(vt);
				foreach (object item in (IList)v)
					list.Add(Convert(item, le, map, game));
				return list;
			}
			MethodInfo hook = vt.GetMethod("CloneValue", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return hook != null ? hook.Invoke(v, null) : v;
		}
	}
}
