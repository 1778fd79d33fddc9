// Stand-in for Unity's script messaging: the Unity messages of each script type found once by reflection
// (private methods too, base classes included, the most derived first), SendMessage by name, animation
// events, and the handling of an exception thrown by a script (logged, printed once, the frame goes on).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	// The methods of one MonoBehaviour type, by name; the Unity messages picked out.
	internal sealed class ScriptInfo
	{
		static readonly Dictionary<Type, ScriptInfo> cache = new Dictionary<Type, ScriptInfo>();

		readonly Dictionary<string, List<MethodInfo>> byName = new Dictionary<string, List<MethodInfo>>();
		public readonly MethodInfo Awake, OnEnable, Start, Update, FixedUpdate, OnDisable, OnDestroy;
		public readonly MethodInfo TriggerEnter, TriggerStay, TriggerExit;
		public readonly bool HasTrigger;

		public static ScriptInfo Get(Type t)
		{
			ScriptInfo info;
			if (!cache.TryGetValue(t, out info))
			{
				info = new ScriptInfo(t);
				cache[t] = info;
			}
			return info;
		}

		ScriptInfo(Type t)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type x = t; x != null && x != typeof(MonoBehaviour) && x != typeof(object); x = x.BaseType)
			{
				foreach (MethodInfo m in x.GetMethods(flags))
				{
					if (m.IsGenericMethodDefinition || m.IsSpecialName)
						continue;
					List<MethodInfo> list;
					if (!byName.TryGetValue(m.Name, out list))
						byName[m.Name] = list = new List<MethodInfo>();
					if (!list.Exists(o => SameParameters(o, m)))
						list.Add(m);
				}
			}
			Awake = NoArgs("Awake");
			OnEnable = NoArgs("OnEnable");
			Start = NoArgs("Start");
			Update = NoArgs("Update");
			FixedUpdate = NoArgs("FixedUpdate");
			OnDisable = NoArgs("OnDisable");
			OnDestroy = NoArgs("OnDestroy");
			TriggerEnter = TriggerMethod("OnTriggerEnter2D");
			TriggerStay = TriggerMethod("OnTriggerStay2D");
			TriggerExit = TriggerMethod("OnTriggerExit2D");
			HasTrigger = TriggerEnter != null || TriggerStay != null || TriggerExit != null;
		}

		static bool SameParameters(MethodInfo a, MethodInfo b)
		{
			ParameterInfo[] pa = a.GetParameters(), pb = b.GetParameters();
			if (pa.Length != pb.Length)
				return false;
			for (int i = 0; i < pa.Length; i++)
				if (pa[i].ParameterType != pb[i].ParameterType)
					return false;
			return true;
		}

		public List<MethodInfo> Find(string name)
		{
			List<MethodInfo> list;
			return byName.TryGetValue(name, out list) ? list : null;
		}

		MethodInfo NoArgs(string name)
		{
			List<MethodInfo> list = Find(name);
			if (list != null)
				foreach (MethodInfo m in list)
					if (m.GetParameters().Length == 0)
						return m;
			return null;
		}

		MethodInfo TriggerMethod(string name)
		{
			List<MethodInfo> list = Find(name);
			if (list == null)
				return null;
			foreach (MethodInfo m in list)
			{
				ParameterInfo[] p = m.GetParameters();
				if (p.Length == 1 && p[0].ParameterType.IsAssignableFrom(typeof(Collider2D)))
					return m;
			}
			return NoArgs(name);
		}
	}

	internal static class Messages
	{
		static readonly HashSet<string> printed = new HashSet<string>();

		// Calls a script's method; an IEnumerator result runs as a coroutine (as Unity does for Start,
		// SendMessage targets...); an exception is logged and the caller goes on.
		internal static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			if (m == null)
				return;
			try
			{
				object r = m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
				IEnumerator routine = r as IEnumerator;
				if (routine != null && !mb.destroyed)
					Coroutines.Start(mb, routine, null);
			}
			catch (Exception ex)
			{
				ReportException(ex, mb);
			}
		}

		// Like Unity's Debug.LogException: to the log file; also to stderr, once per distinct exception.
		internal static void ReportException(Exception ex, Object context)
		{
			string text = ex.GetType().Name + ": " + ex.Message + "\n" + ScriptFrames(ex.StackTrace);
			Debug.Write("Exception", text);
			string where = ex.TargetSite == null ? "" : (ex.TargetSite.DeclaringType == null ? "" : ex.TargetSite.DeclaringType.FullName + ".") + ex.TargetSite.Name;
			string key = ex.GetType().FullName + "|" + ex.Message + "|" + where;
			if (printed.Add(key))
			{
				string[] lines = text.Split('\n');
				int n = Math.Min(lines.Length, 6);
				Console.Error.WriteLine("[script exception" + (Object.IsNull(context) ? "" : " in " + context.name) + "] " + string.Join("\n", lines, 0, n));
			}
		}

		// The stack without the reflection call frames of the engine that called the script.
		static string ScriptFrames(string stack)
		{
			if (stack == null)
				return "";
			List<string> kept = new List<string>();
			foreach (string line in stack.Split('\n'))
			{
				if (line.Contains("System.Reflection.") || line.Contains("InvokeStub_") || line.Contains("UnityEngine.Messages.Call("))
					continue;
				kept.Add(line.TrimEnd('\r'));
			}
			return string.Join("\n", kept);
		}

		static bool Accepts(Type parameterType, object value)
		{
			if (value == null)
				return !parameterType.IsValueType || Nullable.GetUnderlyingType(parameterType) != null;
			return parameterType.IsInstanceOfType(value);
		}

		// SendMessage: every script of the object with a method of that name (disabled scripts too);
		// nothing reaches an inactive object. A one-parameter method gets the value, a parameterless one none.
		internal static void Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			if (!Object.IsNull(go) && go.activeInHierarchy)
			{
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed)
						continue;
					List<MethodInfo> methods = ScriptInfo.Get(mb.GetType()).Find(name);
					if (methods == null)
						continue;
					received = true;
					MethodInfo chosen = null;
					object[] args = null;
					if (hasValue)
					{
						foreach (MethodInfo m in methods)
						{
							ParameterInfo[] p = m.GetParameters();
							if (p.Length == 1 && Accepts(p[0].ParameterType, value))
							{
								chosen = m;
								args = new object[] { value };
								break;
							}
						}
					}
					if (chosen == null)
					{
						foreach (MethodInfo m in methods)
						{
							if (m.GetParameters().Length == 0)
							{
								chosen = m;
								break;
							}
						}
					}
					if (chosen == null)
					{
						Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name
							+ (hasValue ? ": no overload takes a " + (value == null ? "null" : value.GetType().Name) : ": calling it with no parameters but it requires some"));
						continue;
					}
					Call(mb, chosen, args);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver! (object " + (Object.IsNull(go) ? "null" : go.name) + ")");
		}

		// An animation event: the parameterless method named by the event, on the animator's object. No receiver: ignored.
		internal static void SendAnimationEvent(GameObject go, AnimationEvent e)
		{
			if (Object.IsNull(go) || !go.activeInHierarchy || string.IsNullOrEmpty(e.functionName))
				return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed)
					continue;
				List<MethodInfo> methods = ScriptInfo.Get(mb.GetType()).Find(e.functionName);
				if (methods == null)
					continue;
				foreach (MethodInfo m in methods)
				{
					if (m.GetParameters().Length == 0)
					{
						Call(mb, m, null);
						break;
					}
				}
			}
		}
	}
}
