// The parts of a Unity scene file and of the art that are wiring, not game code: a Button's "On Click ()"
// list, an animator controller's transitions, and a clip that switches its object off at its end. The host
// puts them on the objects it builds, where Unity's scene and prefab files would hold them.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// A Button's persistent On Click () calls: each entry is a target object (inside the same prefab or scene)
// and "Component.method" (no argument) or "GameObject.SetActive:true|false". Wired in Awake, so a copy
// made by Instantiate calls its own parts, as Unity's persistent listeners do.
public class HostOnClick : MonoBehaviour
{
	public GameObject[] targets = new GameObject[0];
	public string[] methods = new string[0];

	void Awake()
	{
		Button button = GetComponent<Button>();
		if (button == null)
			return;
		// Clears listeners added at runtime so each object's calls come only from its own lists
		// below.
		button.onClick.RemoveAllListeners();
		// The loop runs over methods, so targets must be at least as long or Awake throws; extra
		// targets are ignored.
		for (int i = 0; i < methods.Length; i++)
		{
			// Copied into locals so each lambda keeps its own pair; capturing i would give every
			// listener the last index.
			GameObject target = targets[i];
			string method = methods[i];
			button.onClick.AddListener(() => Call(target, method));
		}
	}

	static void Call(GameObject target, string method)
	{
		if (target == null)
			return;
		// Every entry needs a dot; without one IndexOf gives -1 and Substring throws on the click.
		int dot = method.IndexOf('.');
		string typeName = method.Substring(0, dot);
		string name = method.Substring(dot + 1);
		if (typeName == "GameObject")
		{
			string[] parts = name.Split(':');
			if (parts[0] == "SetActive")
				target.SetActive(parts.Length > 1 && parts[1] == "true");
			return;
		}
		foreach (Component c in target.GetComponents<Component>())
		{
			// Matches the short type name, and only the first matching component is tried.
			if (c == null || c.GetType().Name != typeName)
				continue;
			// Only a parameterless method is found, public or not.
			MethodInfo m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
				null, Type.EmptyTypes, null);
			if (m != null)
				m.Invoke(c, null);
			return;
		}
	}
}

// An animator controller's transitions: while a parameter is on (bool true, or int not 0) the named clip
// plays (from the controller's first clip, the default state).
public class HostAnimatorStates : MonoBehaviour
{
	public string[] boolParameters = new string[0];
	public string[] boolClips = new string[0];
	public string[] intParameters = new string[0];
	public string[] intClips = new string[0];
	string playing;

	void OnEnable()
	{
		// After re-enabling, the clip of any parameter that is on is played again.
		playing = null;
	}

	void Update()
	{
		Animator animator = GetComponent<Animator>();
		if (animator == null)
			return;
		string state = null;
		// Bool parameters win over int ones, and earlier entries over later ones; the first that
		// is on picks the clip.
		for (int i = 0; i < boolParameters.Length && state == null; i++)
			if (animator.GetBool(boolParameters[i]))
				state = boolClips[i];
		for (int i = 0; i < intParameters.Length && state == null; i++)
			if (animator.GetInteger(intParameters[i]) != 0)
				state = intClips[i];
		// Play is called only when the wanted state changes, so a clip is not restarted every
		// frame.
		if (state != playing)
			animator.Play(state ?? animator.runtimeAnimatorController.clips[0].name);
		playing = state;
	}
}

// What a clip does to its own object besides calling scripts: here, switching it off at the clip's end
// (an effect that has played out).
public class HostClipActions : MonoBehaviour
{
	public void Deactivate()
	{
		gameObject.SetActive(false);
	}
}
