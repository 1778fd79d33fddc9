// Stand-in for Unity's MonoBehaviour: the base of the game's scripts. The engine finds their Unity messages
// (Awake, OnEnable, Start, Update, FixedUpdate, OnDisable, OnDestroy, OnTrigger*2D) by reflection
// (Messages.cs) and runs them (Engine.cs); coroutines are in Coroutines.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;
		[NonSerialized] internal bool inStartQueue;
		[NonSerialized] internal List<Coroutine> routines;

		internal override void EngineEnable()
		{
			if (!started && !inStartQueue)
				Engine.QueueStart(this);
			ScriptInfo info = ScriptInfo.Get(GetType());
			if (info.OnEnable != null)
				Messages.Call(this, info.OnEnable, null);
		}

		internal override void EngineDisable()
		{
			ScriptInfo info = ScriptInfo.Get(GetType());
			if (info.OnDisable != null)
				Messages.Call(this, info.OnDisable, null);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Coroutines.Start(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return Coroutines.StartByName(this, methodName);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
