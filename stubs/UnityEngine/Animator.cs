// Stand-in for Unity's Animator, RuntimeAnimatorController, AnimationClip and AnimationEvent. Clips are art
// except for their events, which are logic: a playing clip sends each event's function (SendMessage-like,
// no receiver needed) to the animator's object when its time passes the event's time. No state machine:
// the clip playing is the controller's first clip, or the one Play(name) names (the host drives the
// controller's transitions from the parameters).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		// Seconds.
		public float length = 1f;
		// A looping clip wraps around (and fires its events again); another stops at its end.
		public bool loop;
		internal List<AnimationEvent> eventList = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent evt)
		{
			eventList.Add(evt);
		}
	}

	public class RuntimeAnimatorController : Object
	{
		// The controller's clips; clips[0] is the default one.
		public List<AnimationClip> clips = new List<AnimationClip>();
	}

	public class Animator : Behaviour
	{
		RuntimeAnimatorController controller;
		public float speed = 1f;

		[NonSerialized] AnimationClip clip;
		[NonSerialized] double clipTime;
		[NonSerialized] bool playing;
		[NonSerialized] int version;
		[NonSerialized] bool atStart;
		[NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		[NonSerialized] readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return controller; }
			set
			{
				controller = value;
				Restart();
			}
		}

		internal override void EngineEnable()
		{
			// As Unity's Animator: on enable it starts over from the default state, parameters at their defaults.
			bools.Clear();
			ints.Clear();
			Restart();
		}

		void Restart()
		{
			clip = controller != null && controller.clips.Count > 0 ? controller.clips[0] : null;
			clipTime = 0f;
			version++;
			atStart = true;
			playing = clip != null;
		}

		// Play(0): the current clip again from its start.
		public void Play(int stateNameHash)
		{
			if (clip == null)
				Restart();
			clipTime = 0f;
			version++;
			atStart = true;
			playing = clip != null;
		}

		public void Play(string stateName)
		{
			AnimationClip found = null;
			if (controller != null)
				foreach (AnimationClip c in controller.clips)
					if (c != null && c.name == stateName)
						found = c;
			if (found == null)
			{
				Debug.LogWarning("Animator.Play: state " + stateName + " could not be found");
				return;
			}
			clip = found;
			clipTime = 0f;
			version++;
			atStart = true;
			playing = true;
		}

		// Stops Unity's playback (recorder) mode; nothing to do in the normal mode.
		public void StopPlayback()
		{
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			bool v;
			bools.TryGetValue(name, out v);
			return v;
		}

		public void SetInteger(string name, int value)
		{
			ints[name] = value;
		}

		public int GetInteger(string name)
		{
			int v;
			ints.TryGetValue(name, out v);
			return v;
		}

		// The engine's animation pass: advances the clip by deltaTime * speed and fires the events passed.
		internal void Advance(float dt)
		{
			if (destroyed || !running || !playing || (object)clip == null || (object)go == null)
				return;
			double step = (double)dt * speed;
			if (step <= 0)
				return;
			AnimationClip c = clip;
			bool start = atStart;
			atStart = false;
			double from = clipTime;
			double to = from + step;
			double length = Math.Max(0f, c.length);
			if (length <= 0 || !c.loop)
			{
				if (to >= length - Epsilon)
				{
					to = length;
					playing = false;
				}
				clipTime = to;
				Fire(c, from, to, start);
				return;
			}
			int guard = 0;
			while (to >= length - Epsilon && guard++ < 1000)
			{
				clipTime = 0;
				if (!Fire(c, from, length, start))
					return;
				start = true;
				from = 0;
				to = Math.Max(0, to - length);
			}
			clipTime = to;
			Fire(c, from, to, start);
		}

		// Sends the events whose time is in (from, to] (and at `from` itself when the clip (re)starts there), with a
		// small tolerance for the float steps. False when an event changed what plays (this pass no longer applies).
		const double Epsilon = 1e-5;

		bool Fire(AnimationClip c, double from, double to, bool start)
		{
			int v = version;
			foreach (AnimationEvent e in c.eventList.ToArray())
			{
				if (e == null)
					continue;
				bool after = start ? e.time >= from - Epsilon : e.time > from + Epsilon;
				if (!after || e.time > to + Epsilon)
					continue;
				Messages.SendAnimationEvent(go, e);
				if (destroyed || !running || version != v)
					return false;
			}
			return true;
		}
	}
}
