// Stand-in for Unity's player loop and scene manager: the host API (SceneBuilder, LoadScene, Frame, Run, Reset,
// FindAny, Prefab) and the objects' life cycle (Awake, OnEnable, Start, Update, FixedUpdate, OnDisable,
// OnDestroy; deferred Destroy; scene loads).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// What a coroutine may yield to wait for something else (WWW, AsyncOperation): resumed once KeepWaiting is false.
	internal interface IYieldWait
	{
		bool KeepWaiting { get; }
	}

	public static class Engine
	{
		// ---- host API ----

		// Builds the named scene's objects (set by the host).
		public static Action<string> SceneBuilder;

		// Fired after a scene was built and awakened.
		public static event Action<string> SceneLoaded;

		// The loaded scene's name (Application.loadedLevelName).
		public static string SceneName;

		internal const float FixedStep = 0.02f;
		const int MaxFixedStepsPerFrame = 20;

		// ---- registries ----

		internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
		internal static readonly List<GameObject> assetObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> updaters = new List<MonoBehaviour>();
		internal static readonly List<MonoBehaviour> fixedUpdaters = new List<MonoBehaviour>();
		internal static readonly List<Animator> animators = new List<Animator>();
		internal static readonly List<Collider2D> colliders = new List<Collider2D>();
		internal static readonly List<Camera> cameras = new List<Camera>();

		static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
		static readonly List<Component> buildQueue = new List<Component>();
		static readonly List<Object> destroyQueue = new List<Object>();

		static bool inFrame;
		static bool building;
		static bool loading;
		static int suspended;
		static string pendingScene;
		static double fixedAccumulator;
		static bool listsDirty;

		// ---- host API: scenes ----

		// Application.LoadLevel: deferred to the end of the frame inside a frame, immediate outside one.
		public static void LoadScene(string name)
		{
			if (inFrame || loading)
			{
				pendingScene = name;
				return;
			}
			DoLoadScene(name);
			while (pendingScene != null && !inFrame)
			{
				string next = pendingScene;
				pendingScene = null;
				DoLoadScene(next);
			}
		}

		static void DoLoadScene(string name)
		{
			loading = true;
			try
			{
				DestroyScene();
				SceneName = name;
				building = true;
				try
				{
					if (SceneBuilder != null)
						SceneBuilder(name);
				}
				finally
				{
					building = false;
				}
				FinishBuild();
			}
			finally
			{
				loading = false;
			}
			if (SceneLoaded != null)
				SceneLoaded(name);
		}

		// After the builder: Awake for every queued script on an active object (creation order), then
		// OnEnable for the enabled ones. Objects built inactive are awakened when first activated (as Unity).
		static void FinishBuild()
		{
			List<Component> queue = new List<Component>(buildQueue);
			buildQueue.Clear();
			foreach (Component c in queue)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed || mb.awoken || mb.go.isAsset || !mb.go.activeInHierarchy)
					continue;
				mb.awoken = true;
				ScriptInfo info = ScriptInfo.Get(mb.GetType());
				if (info.Awake != null)
					Messages.Call(mb, info.Awake, null);
			}
			foreach (Component c in queue)
				RefreshComponent(c);
		}

		// ---- host API: frames ----

		public static void Frame(float dt = 0.02f)
		{
			if (inFrame)
				throw new InvalidOperationException("Engine.Frame called from inside a frame");
			inFrame = true;
			try
			{
				Time.BeginFrame(dt);
				RunStarts();

				fixedAccumulator += (double)dt * Time.timeScale;
				int steps = 0;
				while (fixedAccumulator >= FixedStep - 1e-6)
				{
					fixedAccumulator -= FixedStep;
					if (++steps > MaxFixedStepsPerFrame)
					{
						fixedAccumulator = 0;
						break;
					}
					float frameDelta = Time.deltaTime;
					Time.deltaTime = FixedStep;
					foreach (MonoBehaviour mb in fixedUpdaters.ToArray())
					{
						if (mb.running && mb.started && !mb.destroyed)
							Messages.Call(mb, ScriptInfo.Get(mb.GetType()).FixedUpdate, null);
					}
					Time.deltaTime = frameDelta;
					Triggers.Step();
				}

				RunStarts();
				// as Unity, a behaviour switched on during this pass gets its first Update next frame
				foreach (MonoBehaviour mb in updaters.FindAll(b => b.running && b.started))
				{
					if (mb.running && !mb.destroyed)
						Messages.Call(mb, ScriptInfo.Get(mb.GetType()).Update, null);
				}
				Coroutines.RunPass();
				foreach (Animator a in animators.ToArray())
					a.Advance(Time.deltaTime);
				ProcessDestroys();
				if (WWW.inFlight > 0)
					System.Threading.Thread.Sleep((int)(dt * 1000));
			}
			finally
			{
				inFrame = false;
				Input.EndFrame();
			}
			if (pendingScene != null)
			{
				string next = pendingScene;
				pendingScene = null;
				LoadScene(next);
			}
		}

		// Runs Frame(0.02f) until that much unscaled time has passed.
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / 0.02f);
			if (frames < 1 && seconds > 0f)
				frames = 1;
			for (int i = 0; i < frames; i++)
				Frame(0.02f);
		}

		// Destroys everything (scene objects and assets), forgets registrations, queues, time, input; for tests.
		public static void Reset()
		{
			if (inFrame)
				throw new InvalidOperationException("Engine.Reset called from inside a frame");
			pendingScene = null;
			DestroyScene();
			foreach (GameObject g in assetObjects.ToArray())
				MarkDestroyed(g);
			assetObjects.Clear();
			Resources.Clear();
			Time.Reset();
			Input.Reset();
			Random.Reseed();
			SceneName = null;
			fixedAccumulator = 0;
		}

		// The first scene object with that name, active ones first, else an inactive one.
		public static GameObject FindAny(string name)
		{
			GameObject found = FindByName(name, true);
			return found ?? FindByName(name, false);
		}

		// A new asset GameObject (a prefab): never updated, awakened, found, nor destroyed by scene loads.
		public static GameObject Prefab(string name)
		{
			GameObject g = new GameObject(name);
			MakeAsset(g);
			return g;
		}

		// ---- registration ----

		internal static void RegisterGameObject(GameObject g)
		{
			sceneObjects.Add(g);
		}

		internal static void AttachComponent(GameObject g, Component c)
		{
			c.go = g;
			g.components.Add(c);
			if (c is Transform)
			{
				g.tr = (Transform)c;
				return;
			}
			if (g.isAsset)
				return;
			Register(c);
			if (building)
				buildQueue.Add(c);
			else
				RefreshComponent(c);
		}

		static void Register(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				ScriptInfo info = ScriptInfo.Get(mb.GetType());
				if (info.Update != null) updaters.Add(mb);
				if (info.FixedUpdate != null) fixedUpdaters.Add(mb);
			}
			if (c is Animator) animators.Add((Animator)c);
			if (c is Collider2D) colliders.Add((Collider2D)c);
			if (c is Camera) cameras.Add((Camera)c);
		}

		static void Unregister(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				RemoveRef(updaters, mb);
				RemoveRef(fixedUpdaters, mb);
				RemoveRef(startQueue, mb);
			}
			if (c is Animator) RemoveRef(animators, (Animator)c);
			if (c is Collider2D) RemoveRef(colliders, (Collider2D)c);
			if (c is Camera) RemoveRef(cameras, (Camera)c);
		}

		// An object (and its subtree) becomes an asset: out of the scene and of the life cycle.
		internal static void MakeAsset(GameObject root)
		{
			foreach (GameObject g in Subtree(root))
			{
				if (g.isAsset)
					continue;
				foreach (Component c in g.components)
				{
					Behaviour b = c as Behaviour;
					if (b != null && b.running)
					{
						b.running = false;
						b.EngineDisable();
					}
					Coroutines.StopOwnedBy(c as MonoBehaviour);
					Unregister(c);
				}
				g.isAsset = true;
				RemoveRef(sceneObjects, g);
				assetObjects.Add(g);
			}
		}

		internal static List<GameObject> Subtree(GameObject root)
		{
			List<GameObject> list = new List<GameObject>();
			AddSubtree(root, list);
			return list;
		}

		static void AddSubtree(GameObject g, List<GameObject> list)
		{
			list.Add(g);
			foreach (Transform t in g.tr.children)
				AddSubtree(t.go, list);
		}

		// Cloner: no life cycle while a copy is being put together.
		internal static void Suspend()
		{
			suspended++;
		}

		internal static void Resume()
		{
			suspended--;
		}

		// ---- life cycle ----

		internal static bool LifecycleOff(GameObject g)
		{
			return g == null || g.isAsset || building || suspended > 0;
		}

		// Brings one component in line with its state: Awake once its object is active, then OnEnable / OnDisable
		// as "enabled and active in the hierarchy" turns on / off.
		internal static void RefreshComponent(Component c)
		{
			if (c.destroyed || LifecycleOff(c.go))
				return;
			Behaviour b = c as Behaviour;
			if (b == null)
				return;
			MonoBehaviour mb = b as MonoBehaviour;
			bool active = c.go.activeInHierarchy;
			if (mb != null && active && !mb.awoken)
			{
				mb.awoken = true;
				ScriptInfo info = ScriptInfo.Get(mb.GetType());
				if (info.Awake != null)
					Messages.Call(mb, info.Awake, null);
				if (mb.destroyed)
					return;
				active = c.go.activeInHierarchy;
			}
			bool want = active && b.enabledFlag && (mb == null || mb.awoken);
			if (want && !b.running)
			{
				b.running = true;
				b.EngineEnable();
			}
			else if (!want && b.running)
			{
				b.running = false;
				b.EngineDisable();
			}
		}

		// After an activation change: every component below, parents first; coroutines of deactivated objects stop.
		internal static void RefreshTree(GameObject root)
		{
			if (LifecycleOff(root))
				return;
			RefreshTreeRec(root);
		}

		static void RefreshTreeRec(GameObject g)
		{
			if (g.destroyed)
				return;
			foreach (Component c in g.components.ToArray())
				RefreshComponent(c);
			if (!g.activeInHierarchy)
				foreach (Component c in g.components)
					Coroutines.StopOwnedBy(c as MonoBehaviour);
			foreach (Transform t in g.tr.children.ToArray())
				RefreshTreeRec(t.go);
		}

		internal static void QueueStart(MonoBehaviour mb)
		{
			mb.inStartQueue = true;
			startQueue.Add(mb);
		}

		// Start, once, for the running scripts not yet started (those started from a Start too).
		static void RunStarts()
		{
			int guard = 0;
			while (startQueue.Count > 0 && guard++ < 100)
			{
				MonoBehaviour[] batch = startQueue.ToArray();
				startQueue.Clear();
				foreach (MonoBehaviour mb in batch)
				{
					mb.inStartQueue = false;
					if (mb.destroyed || mb.started || !mb.running)
						continue;
					mb.started = true;
					ScriptInfo info = ScriptInfo.Get(mb.GetType());
					if (info.Start != null)
						Messages.Call(mb, info.Start, null);
				}
			}
		}

		// ---- destroy ----

		internal static void QueueDestroy(Object obj)
		{
			if (Object.IsNull(obj) || obj.destroyPending)
				return;
			obj.destroyPending = true;
			destroyQueue.Add(obj);
		}

		static void ProcessDestroys()
		{
			int guard = 0;
			while (destroyQueue.Count > 0 && guard++ < 100)
			{
				Object[] batch = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in batch)
					DestroyNow(o);
			}
			CompactLists();
		}

		static void CompactLists()
		{
			if (!listsDirty)
				return;
			listsDirty = false;
			sceneObjects.RemoveAll(g => g.destroyed);
			assetObjects.RemoveAll(g => g.destroyed);
		}

		// Unity's destruction: OnDisable for the running behaviours, then OnDestroy for the awakened scripts.
		internal static void DestroyNow(Object o)
		{
			if (o.destroyed)
				return;
			GameObject g = o as GameObject;
			if (g != null)
			{
				List<GameObject> all = Subtree(g);
				foreach (GameObject x in all)
				{
					foreach (Component c in x.components.ToArray())
					{
						Behaviour b = c as Behaviour;
						if (b != null && b.running && !LifecycleOff(x))
						{
							b.running = false;
							b.EngineDisable();
						}
					}
				}
				foreach (GameObject x in all)
				{
					foreach (Component c in x.components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null && mb.awoken && !mb.destroyed)
						{
							ScriptInfo info = ScriptInfo.Get(mb.GetType());
							if (info.OnDestroy != null)
								Messages.Call(mb, info.OnDestroy, null);
						}
					}
				}
				Transform p = g.tr.parentT;
				if ((object)p != null)
				{
					RemoveRef(p.children, g.tr);
					g.tr.parentT = null;
				}
				foreach (GameObject x in all)
					MarkDestroyed(x);
				return;
			}
			Component comp = o as Component;
			if (comp != null)
			{
				if (comp is Transform)
				{
					Debug.LogError("Can't destroy Transform component of '" + comp.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
					comp.destroyPending = false;
					return;
				}
				Behaviour b = comp as Behaviour;
				if (b != null && b.running)
				{
					b.running = false;
					b.EngineDisable();
				}
				MonoBehaviour mb = comp as MonoBehaviour;
				if (mb != null && mb.awoken)
				{
					ScriptInfo info = ScriptInfo.Get(mb.GetType());
					if (info.OnDestroy != null)
						Messages.Call(mb, info.OnDestroy, null);
				}
				Coroutines.StopOwnedBy(mb);
				comp.destroyed = true;
				if (comp.go != null)
					RemoveRef(comp.go.components, comp);
				Unregister(comp);
				return;
			}
			o.destroyed = true;
		}

		static void MarkDestroyed(GameObject g)
		{
			foreach (Component c in g.components)
			{
				Coroutines.StopOwnedBy(c as MonoBehaviour);
				Unregister(c);
				Behaviour b = c as Behaviour;
				if (b != null)
					b.running = false;
				c.destroyed = true;
			}
			g.destroyed = true;
			listsDirty = true;
		}

		// Every scene object goes (OnDisable, OnDestroy), with the queues that concern them.
		static void DestroyScene()
		{
			int guard = 0;
			while (sceneObjects.Count > 0 && guard++ < 10)
			{
				foreach (GameObject g in sceneObjects.ToArray())
				{
					if (!g.destroyed && (object)g.tr.parentT == null)
						DestroyNow(g);
				}
				// Objects under an asset parent but not yet moved, or orphans: whatever is left goes too.
				foreach (GameObject g in sceneObjects.ToArray())
					if (!g.destroyed)
						MarkDestroyed(g);
				CompactLists();
			}
			sceneObjects.Clear();
			updaters.Clear();
			fixedUpdaters.Clear();
			animators.Clear();
			colliders.Clear();
			cameras.Clear();
			startQueue.Clear();
			buildQueue.Clear();
			destroyQueue.RemoveAll(o => o.destroyed || IsSceneThing(o));
			Coroutines.Clear();
			Triggers.Clear();
		}

		static bool IsSceneThing(Object o)
		{
			GameObject g = o as GameObject;
			if (g == null && o is Component)
				g = ((Component)o).go;
			return g != null && !g.isAsset;
		}

		// List removal by reference (Object.Equals treats every destroyed object as null, as Unity's does).
		internal static bool RemoveRef<T>(List<T> list, T item) where T : class
		{
			int i = IndexOfRef(list, item);
			if (i < 0)
				return false;
			list.RemoveAt(i);
			return true;
		}

		internal static int IndexOfRef<T>(List<T> list, T item) where T : class
		{
			for (int i = 0; i < list.Count; i++)
				if (ReferenceEquals(list[i], item))
					return i;
			return -1;
		}

		// ---- finding ----

		internal static GameObject FindByName(string name, bool active)
		{
			foreach (GameObject g in sceneObjects)
			{
				if (!g.destroyed && g.name == name && g.activeInHierarchy == active)
					return g;
			}
			return null;
		}

		// Objects of a type on active scene objects (GameObjects themselves for typeof(GameObject)).
		internal static IEnumerable<Object> FindLive(Type type, bool firstOnly)
		{
			foreach (GameObject g in sceneObjects.ToArray())
			{
				if (g.destroyed || !g.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(g))
				{
					yield return g;
					if (firstOnly)
						yield break;
					continue;
				}
				foreach (Component c in g.components)
				{
					if (!c.destroyed && type.IsInstanceOfType(c))
					{
						yield return c;
						if (firstOnly)
							yield break;
					}
				}
			}
		}
	}
}
