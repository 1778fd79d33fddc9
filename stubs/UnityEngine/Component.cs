// Stand-in for Unity's Component and Behaviour: a part of a GameObject; the Component's lookups and
// messages go to its GameObject. A Behaviour can be enabled/disabled (OnEnable/OnDisable at once).
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		[NonSerialized] internal GameObject go;

		public GameObject gameObject
		{
			get { return go; }
		}

		public Transform transform
		{
			get { return (object)go == null ? null : go.tr; }
		}

		public string tag
		{
			get { return go.tag; }
			set { go.tag = value; }
		}

		public override string name
		{
			get { return (object)go == null ? base.name : go.name; }
			set { if ((object)go == null) base.name = value; else go.name = value; }
		}

		// Unity 4's shortcut to the object's AudioSource.
		public AudioSource audio
		{
			get { return go.GetComponent<AudioSource>(); }
		}

		public T GetComponent<T>()
		{
			return go.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return go.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return go.GetComponentsInChildren<T>();
		}

		public T GetComponentInParent<T>()
		{
			return go.GetComponentInParent<T>();
		}

		public void SendMessage(string methodName)
		{
			go.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			go.SendMessage(methodName, value);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			go.SendMessage(methodName, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			go.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		[NonSerialized] internal bool enabledFlag = true;
		// true between the engine's OnEnable and OnDisable of this behaviour (enabled, object active, awake).
		[NonSerialized] internal bool running;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value)
					return;
				enabledFlag = value;
				Engine.RefreshComponent(this);
			}
		}

		// Called by the engine when the behaviour starts / stops running (OnEnable / OnDisable time).
		internal virtual void EngineEnable()
		{
		}

		internal virtual void EngineDisable()
		{
		}
	}
}
