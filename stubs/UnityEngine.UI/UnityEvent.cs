// Stand-in for Unity's UnityEvent (namespace UnityEngine.Events), the event behind Button.onClick: listeners
// added at run time with AddListener, called in order by Invoke. (The calls a scene wires in the editor are the
// host's part: it adds them as listeners where the scene would hold them.)
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			if (call != null)
				calls.Add(call);
		}

		public void RemoveAllListeners()
		{
			calls.Clear();
		}

		public void Invoke()
		{
			// A listener may add or remove listeners: this call runs the ones there were.
			foreach (UnityAction call in calls.ToArray())
				call();
		}

		// Instantiate's hook: a copy gets a fresh event of the same type; like Unity, the listeners added at run
		// time are not copied.
		internal object CloneValue()
		{
			return Activator.CreateInstance(GetType());
		}
	}
}
