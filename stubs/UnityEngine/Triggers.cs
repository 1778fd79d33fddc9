// Stand-in for Unity's 2D physics trigger callbacks, run after each fixed step: every pair of enabled colliders
// on active scene objects whose world boxes overlap (strictly) is a trigger pair. OnTriggerEnter2D once when a
// pair starts, OnTriggerStay2D on each later step, OnTriggerExit2D when they part or one collider is disabled or
// destroyed; when one side's object is deactivated the pair is dropped without Exit (Unity 4.6), so its
// reactivation makes a new Enter. Messages go to every script of each object (disabled scripts too), with the
// other collider as argument. Colliders of one object, or of an object and its descendant (one compound body),
// don't pair. Pairs where neither object has a script with an OnTrigger*2D method are skipped.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Triggers
	{
		sealed class Pair
		{
			public Collider2D a, b;
			public int step;
		}

		static readonly Dictionary<long, Pair> pairs = new Dictionary<long, Pair>();
		static readonly List<Collider2D> live = new List<Collider2D>();
		static float[] minX = new float[64], minY = new float[64], maxX = new float[64], maxY = new float[64];
		static bool[] receives = new bool[64];
		static int stepId;

		internal static void Clear()
		{
			pairs.Clear();
			live.Clear();
		}

		static bool HasReceiver(GameObject g)
		{
			foreach (Component c in g.components)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed && ScriptInfo.Get(mb.GetType()).HasTrigger)
					return true;
			}
			return false;
		}

		static bool Related(Transform a, Transform b)
		{
			for (Transform p = a.parentT; (object)p != null; p = p.parentT)
				if (ReferenceEquals(p, b))
					return true;
			for (Transform p = b.parentT; (object)p != null; p = p.parentT)
				if (ReferenceEquals(p, a))
					return true;
			return false;
		}

		internal static void Step()
		{
			stepId++;
			live.Clear();
			foreach (Collider2D c in Engine.colliders)
			{
				if (!c.destroyed && c.enabledFlag && c.go != null && !c.go.isAsset && c.go.activeInHierarchy)
					live.Add(c);
			}
			int n = live.Count;
			if (minX.Length < n)
			{
				int size = Math.Max(n, minX.Length * 2);
				minX = new float[size]; minY = new float[size]; maxX = new float[size]; maxY = new float[size];
				receives = new bool[size];
			}
			for (int i = 0; i < n; i++)
			{
				live[i].WorldBox(out minX[i], out minY[i], out maxX[i], out maxY[i]);
				receives[i] = HasReceiver(live[i].go);
			}

			List<Pair> enters = new List<Pair>();
			List<Pair> stays = new List<Pair>();
			for (int i = 0; i < n; i++)
			{
				if (!receives[i])
					continue;
				for (int j = 0; j < n; j++)
				{
					if (j == i || (receives[j] && j < i))
						continue;
					if (minX[i] >= maxX[j] || minX[j] >= maxX[i] || minY[i] >= maxY[j] || minY[j] >= maxY[i])
						continue;
					Collider2D a = live[i], b = live[j];
					if (ReferenceEquals(a.go, b.go) || Related(a.go.tr, b.go.tr))
						continue;
					if (a.instanceId > b.instanceId)
					{
						Collider2D t = a; a = b; b = t;
					}
					long key = ((long)a.instanceId << 32) | (uint)b.instanceId;
					Pair p;
					if (pairs.TryGetValue(key, out p))
					{
						if (p.step == stepId)
							continue;
						p.step = stepId;
						stays.Add(p);
					}
					else
					{
						p = new Pair { a = a, b = b, step = stepId };
						pairs[key] = p;
						enters.Add(p);
					}
				}
			}

			List<Pair> exits = new List<Pair>();
			List<long> gone = null;
			foreach (KeyValuePair<long, Pair> kv in pairs)
			{
				Pair p = kv.Value;
				if (p.step == stepId)
					continue;
				if (gone == null)
					gone = new List<long>();
				gone.Add(kv.Key);
				bool aGone = p.a.destroyed || p.a.go == null || p.a.go.destroyed;
				bool bGone = p.b.destroyed || p.b.go == null || p.b.go.destroyed;
				bool aInactive = !aGone && !p.a.go.activeInHierarchy;
				bool bInactive = !bGone && !p.b.go.activeInHierarchy;
				if (!aInactive && !bInactive)
					exits.Add(p);
			}
			if (gone != null)
				foreach (long k in gone)
					pairs.Remove(k);

			foreach (Pair p in exits)
			{
				Deliver(p.a, p.b, 2);
				Deliver(p.b, p.a, 2);
			}
			foreach (Pair p in enters)
			{
				Deliver(p.a, p.b, 0);
				Deliver(p.b, p.a, 0);
			}
			foreach (Pair p in stays)
			{
				Deliver(p.a, p.b, 1);
				Deliver(p.b, p.a, 1);
			}
		}

		// kind: 0 enter, 1 stay, 2 exit. To the scripts of the collider's object, if it is still there and active.
		static void Deliver(Collider2D self, Collider2D other, int kind)
		{
			GameObject g = self.go;
			if (self.destroyed || g == null || g.destroyed || !g.activeInHierarchy)
				return;
			foreach (Component c in g.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed)
					continue;
				ScriptInfo info = ScriptInfo.Get(mb.GetType());
				MethodInfo m = kind == 0 ? info.TriggerEnter : kind == 1 ? info.TriggerStay : info.TriggerExit;
				if (m == null)
					continue;
				Messages.Call(mb, m, m.GetParameters().Length == 1 ? new object[] { other } : null);
				if (!g.activeInHierarchy)
					return;
			}
		}
	}
}
