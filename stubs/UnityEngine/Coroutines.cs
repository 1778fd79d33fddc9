// Stand-in for Unity's coroutines: YieldInstruction, WaitForSeconds (scaled time), Coroutine, and the scheduler
// the frame runs after Update. A coroutine runs at once up to its first yield; it waits on null (next frame),
// WaitForSeconds or an IYieldWait (WWW, AsyncOperation). It stops when its script's object is deactivated or
// destroyed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;

		internal int resumeFrame;
		internal double resumeTime;
		internal IYieldWait waitOn;

		internal Coroutine()
		{
		}
	}

	internal static class Coroutines
	{
		static readonly List<Coroutine> all = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour mb, IEnumerator routine, string methodName)
		{
			if (routine == null)
			{
				Debug.LogError("StartCoroutine: routine is null");
				return null;
			}
			if (Object.IsNull(mb) || mb.go == null || !mb.go.activeInHierarchy || mb.go.isAsset)
			{
				Debug.LogError("Coroutine '" + (methodName ?? routine.GetType().Name) + "' couldn't be started because the the game object '"
					+ (mb == null || mb.go == null ? "null" : mb.go.name) + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.owner = mb;
			co.routine = routine;
			if (mb.routines == null)
				mb.routines = new List<Coroutine>();
			mb.routines.Add(co);
			all.Add(co);
			Step(co);
			return co;
		}

		internal static Coroutine StartByName(MonoBehaviour mb, string methodName)
		{
			List<MethodInfo> methods = ScriptInfo.Get(mb.GetType()).Find(methodName);
			if (methods != null)
			{
				foreach (MethodInfo m in methods)
				{
					if (!typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
						continue;
					if (m.GetParameters().Length != 0)
						continue;
					IEnumerator routine;
					try
					{
						routine = (IEnumerator)m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null);
					}
					catch (Exception ex)
					{
						Messages.ReportException(ex, mb);
						return null;
					}
					return Start(mb, routine, methodName);
				}
			}
			Debug.LogError("Coroutine '" + methodName + "' couldn't be started: no such coroutine method on " + mb.GetType().Name);
			return null;
		}

		// Runs the coroutine until it yields something to wait for, or ends.
		static void Step(Coroutine co)
		{
			co.waitOn = null;
			co.resumeTime = 0;
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception ex)
			{
				Messages.ReportException(ex, co.owner);
				Finish(co);
				return;
			}
			if (co.done)
				return;
			if (!more)
			{
				Finish(co);
				return;
			}
			object y = co.routine.Current;
			co.resumeFrame = Time.frameCount + 1;
			// A yielded Coroutine is not an IYieldWait, so the waiting routine resumes on the next
			// frame, unlike Unity, where it waits until that other coroutine has finished.
			if (y is WaitForSeconds)
				co.resumeTime = Time.timeExact + ((WaitForSeconds)y).seconds;
			else
				co.waitOn = y as IYieldWait; // null or anything else: the next frame
		}

		static void Finish(Coroutine co)
		{
			co.done = true;
			if (co.owner != null && co.owner.routines != null)
				co.owner.routines.Remove(co);
		}

		static bool Ready(Coroutine co)
		{
			if (Time.frameCount < co.resumeFrame)
				return false;
			if (co.resumeTime > 0 && Time.timeExact + 1e-6 < co.resumeTime)
				return false;
			if (co.waitOn != null && co.waitOn.KeepWaiting)
				return false;
			return true;
		}

		// The frame's pass: resumes every coroutine whose wait is over.
		internal static void RunPass()
		{
			Coroutine[] snapshot = all.ToArray();
			foreach (Coroutine co in snapshot)
			{
				if (co.done)
					continue;
				MonoBehaviour owner = co.owner;
				if (owner.destroyed || owner.go == null || !owner.go.activeInHierarchy)
				{
					Finish(co);
					continue;
				}
				if (Ready(co))
					Step(co);
			}
			all.RemoveAll(c => c.done);
		}

		internal static void StopOwnedBy(MonoBehaviour mb)
		{
			if (mb == null || mb.routines == null)
				return;
			foreach (Coroutine co in mb.routines.ToArray())
				Finish(co);
		}

		internal static void Clear()
		{
			foreach (Coroutine co in all)
			{
				co.done = true;
				if (co.owner != null)
					co.owner.routines = null;
			}
			all.Clear();
		}
	}
}
