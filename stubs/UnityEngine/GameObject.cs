// Stand-in for Unity's GameObject: a named, tagged object holding components (always a Transform first).
// Activation (SetActive) fires OnEnable/OnDisable down the hierarchy at once (Engine.RefreshTree);
// Find sees active scene objects only. SendMessage is in Messages.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool isAsset;
		[NonSerialized] internal bool activeFlag = true;
		[NonSerialized] internal Transform tr;
		[NonSerialized] string tagValue = "Untagged";
		
		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			Engine.RegisterGameObject(this);
			Engine.AttachComponent(this, new Transform());
		}

		public Transform transform
		{
			get { return tr; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public string tag
		{
			get { return tagValue; }
			// Any string is taken as the tag in this stub (null gives "Untagged"), unlike Unity,
			// which throws for a tag not defined in its tag manager.
			set { tagValue = value ?? "Untagged"; }
		}

		public bool activeSelf
		{
			get { return activeFlag; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (!activeFlag)
					return false;
				Transform p = (object)tr == null ? null : tr.parentT;
				while ((object)p != null)
				{
					if (!p.go.activeFlag)
						return false;
					p = p.parentT;
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (activeFlag == value)
				return;
			bool was = activeInHierarchy;
			activeFlag = value;
			if (was != activeInHierarchy)
				Engine.RefreshTree(this);
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
				throw new ArgumentException("AddComponent: " + componentType + " is not a component type");
			if (componentType == typeof(Transform))
				return tr;
			if (componentType == typeof(RectTransform))
			{
				if (!(tr is RectTransform))
					tr.ReplaceWith(new RectTransform());
				return tr;
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Engine.AttachComponent(this, c);
			return c;
		}

		public T GetComponent<T>()
		{
			for (int i = 0; i < components.Count; i++)
			{
				Component c = components[i];
				if (c is T && !c.destroyed)
					return (T)(object)c;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			for (int i = 0; i < components.Count; i++)
				if (components[i] is T && !components[i].destroyed)
					list.Add((T)(object)components[i]);
			return list.ToArray();
		}

		// Self first, then the descendants depth first; active objects only (as Unity 4.6).
		public T GetComponentInChildren<T>()
		{
			List<T> list = new List<T>();
			CollectInChildren(this, list, false, true);
			return list.Count > 0 ? list[0] : default(T);
		}

		// Self and the descendants, active objects only (Unity's default).
		public T[] GetComponentsInChildren<T>()
		{
			List<T> list = new List<T>();
			CollectInChildren(this, list, false, false);
			return list.ToArray();
		}

		static bool CollectInChildren<T>(GameObject go, List<T> list, bool includeInactive, bool firstOnly)
		{
			if (includeInactive || go.activeInHierarchy)
			{
				foreach (Component c in go.components)
				{
					if (c is T && !c.destroyed)
					{
						list.Add((T)(object)c);
						if (firstOnly)
							return true;
					}
				}
			}
			foreach (Transform child in go.tr.children.ToArray())
				if (CollectInChildren(child.go, list, includeInactive, firstOnly))
					return true;
			return false;
		}

		// Self first, then each parent up to the root (active or not).
		public T GetComponentInParent<T>()
		{
			Transform t = tr;
			while ((object)t != null)
			{
				T found = t.go.GetComponent<T>();
				if (found != null)
					return found;
				t = t.parentT;
			}
			return default(T);
		}

		// ---- messages (see Messages.cs) ----

		public void SendMessage(string methodName)
		{
			Messages.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			Messages.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			Messages.Send(this, methodName, null, false, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Messages.Send(this, methodName, value, true, options);
		}

		// ---- find ----

		// The first active scene object with that name (creation order).
		public static GameObject Find(string name)
		{
			return Engine.FindByName(name, true);
		}
	}
}
