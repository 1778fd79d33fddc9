// Stand-in for Unity's AsyncOperation as Application.LoadLevelAsync returns it. There is nothing to stream in,
// so the scene is "loaded" at once: progress waits at 0.9 until allowSceneActivation is true, then the scene is
// switched through Engine.LoadScene (at the end of the frame when inside one); isDone once it is built.
// A coroutine that yields it waits until isDone.
using System;

namespace UnityEngine
{
	public class AsyncOperation : IYieldWait
	{
		readonly string sceneName;
		bool allowActivation = true;
		bool activated;
		bool done;

		internal AsyncOperation(string sceneName)
		{
			this.sceneName = sceneName;
		}

		public float progress
		{
			get { return done ? 1f : 0.9f; }
		}

		public bool isDone
		{
			get { return done; }
		}

		public bool allowSceneActivation
		{
			get { return allowActivation; }
			set
			{
				allowActivation = value;
				if (value)
					Activate();
			}
		}

		bool IYieldWait.KeepWaiting
		{
			get
			{
				// An operation left at its default (allowSceneActivation true) activates once it is waited on.
				if (allowActivation)
					Activate();
				return !done;
			}
		}

		void Activate()
		{
			if (activated)
				return;
			activated = true;
			Engine.SceneLoaded += OnSceneLoaded;
			Engine.LoadScene(sceneName);
		}

		void OnSceneLoaded(string name)
		{
			Engine.SceneLoaded -= OnSceneLoaded;
			done = true;
		}
	}
}
