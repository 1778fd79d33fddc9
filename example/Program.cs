// The host: builds the scenes (Scenes.Build), starts at the first scene, runs frames, and plays the player's
// typed commands, one a line:
//   click NAME          taps the active object NAME on screen (its Button, else its collider's mouse messages)
//   drag NAME TARGET    presses on NAME, drags out of it onto TARGET and lets go
//   key escape          the Escape key (Android's back)
//   wait SECONDS        runs the game that long
//   show NAME           the text, active state and position of NAME (switched off ones too)
//   scene               the scene's name
//   load SCENE          opens a scene directly, as the editor would (e.g. TestScene)
// NAME may be a path of names ("3/ButtonAchi") when several objects share a name.
// Tests drive the same code through Host.Start() and Host.Command(line).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	static readonly StringBuilder output = new StringBuilder();
	static bool hooked;

	// Starts the game afresh at the first scene (or another); returns what it printed.
	public static string Start(string firstScene = Scenes.First)
	{
		Engine.Reset();
		Prefabs.Build();
		Engine.SceneBuilder = Scenes.Build;
		if (!hooked)
		{
			hooked = true;
			Engine.SceneLoaded += name => output.Append("scene: " + name + "\n");
		}
		Engine.LoadScene(firstScene);
		return Flush();
	}

	// Plays one command line; returns what it printed (the scenes it loaded, then its answer).
	public static string Command(string line)
	{
		string answer;
		try
		{
			answer = Run((line ?? string.Empty).Trim());
		}
		catch (Exception e)
		{
			Debug.LogError(e.ToString());
			answer = "error: " + e.GetType().Name + ": " + e.Message;
		}
		if (answer != null)
			output.Append(answer + "\n");
		return Flush();
	}

	static string Flush()
	{
		string s = output.ToString();
		output.Length = 0;
		return s;
	}

	static string Run(string line)
	{
		if (line.Length == 0 || line.StartsWith("#"))
			return null;
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		string verb = words[0].ToLowerInvariant();
		switch (verb)
		{
			case "click":
				if (words.Length != 2) break;
				return Click(words[1]);
			case "drag":
				if (words.Length != 3) break;
				return Drag(words[1], words[2]);
			case "key":
				if (words.Length != 2 || words[1].ToLowerInvariant() != "escape") break;
				Input.PressKey(KeyCode.Escape);
				Frames(2);
				return "key escape";
			case "wait":
				float seconds;
				if (words.Length != 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0)
					break;
				Engine.Run(seconds);
				return "waited " + words[1] + " s";
			case "show":
				if (words.Length != 2) break;
				return Show(words[1]);
			case "scene":
				if (words.Length != 1) break;
				return Engine.SceneName;
			case "load":
				if (words.Length != 2) break;
				Engine.LoadScene(words[1]);
				return "loaded " + words[1];
		}
		return "error: unknown command: " + line;
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Frame();
	}

	// ---- the player's pointer ----

	static string Click(string name)
	{
		GameObject go = FindActive(name);
		if (go == null)
			return "error: no active object " + name;
		Vector3 at = ToScreen(go.transform.position);
		if (!OnScreen(at))
			return "error: " + name + " is off screen";
		Button button = go.GetComponent<Button>();
		Input.SetMouse(at, true);
		if (button == null)
			go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
		Engine.Frame();
		Input.SetMouse(at, false);
		if (button != null)
			button.onClick.Invoke();
		else
		{
			go.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
		}
		Frames(2);
		return "clicked " + name;
	}

	// Press on NAME, leave it (the drag starts), move onto TARGET (the object under the pointer there gets
	// OnMouseEnter), let go.
	static string Drag(string name, string targetName)
	{
		GameObject go = FindActive(name);
		if (go == null)
			return "error: no active object " + name;
		GameObject target = FindActive(targetName);
		if (target == null)
			return "error: no active object " + targetName;
		Vector3 from = ToScreen(go.transform.position);
		Vector3 to = ToScreen(target.transform.position);
		if (!OnScreen(from) || !OnScreen(to))
			return "error: " + (OnScreen(from) ? targetName : name) + " is off screen";
		GameObject over = ObjectUnder(target.transform.position) ?? target;

		Input.SetMouse(from, true);
		go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
		Engine.Frame();
		const int steps = 5;
		for (int i = 1; i <= steps; i++)
		{
			Input.SetMouse(Vector3.Lerp(from, to, (float)i / steps), true);
			if (i == 1)
				go.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
			if (i == steps)
				over.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
			Engine.Frame();
		}
		Input.SetMouse(to, false);
		go.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
		Frames(3);
		return "dragged " + name + " to " + targetName + (over != target ? " (onto " + over.name + ")" : string.Empty);
	}

	// Where an object is on the screen (the camera's view of the fixed Screen).
	public static Vector3 ToScreen(Vector3 world)
	{
		Camera cam = Camera.main;
		Vector3 p = cam != null ? cam.WorldToScreenPoint(world) : world;
		return new Vector3(p.x, p.y, 0);
	}

	// A player touches only what the camera shows.
	static bool OnScreen(Vector3 p)
	{
		return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
	}

	static readonly string[] mouseMessages = { "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton", "OnMouseEnter", "OnMouseExit", "OnMouseOver", "OnMouseDrag" };

	static bool TakesMouse(GameObject go)
	{
		foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
		{
			if (b == null)
				continue;
			foreach (string m in mouseMessages)
				if (b.GetType().GetMethod(m, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
					return true;
		}
		return false;
	}

	// The object the pointer is over at a world point: the nearest to the camera among the enabled colliders
	// there whose objects take mouse messages (the others are on Unity's "Ignore Raycast" layer), the
	// smallest first when as near.
	static GameObject ObjectUnder(Vector3 world)
	{
		GameObject best = null;
		float bestZ = 0, bestArea = 0;
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Collider2D)))
		{
			Collider2D c = o as Collider2D;
			if (c == null || !c.enabled || !c.gameObject.activeInHierarchy || !TakesMouse(c.gameObject))
				continue;
			Vector3 p = c.transform.position;
			Vector3 s = c.transform.lossyScale;
			Vector2 size = new Vector2(1, 1), offset = Vector2.zero;
			BoxCollider2D box = c as BoxCollider2D;
			if (box != null)
			{
				size = box.size;
				offset = box.offset;
			}
			float w = Mathf.Abs(size.x * s.x), h = Mathf.Abs(size.y * s.y);
			float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y;
			if (Mathf.Abs(world.x - cx) > w / 2 || Mathf.Abs(world.y - cy) > h / 2)
				continue;
			if (best == null || p.z < bestZ - 0.001f || (Mathf.Abs(p.z - bestZ) <= 0.001f && w * h < bestArea))
			{
				best = c.gameObject;
				bestZ = p.z;
				bestArea = w * h;
			}
		}
		return best;
	}

	// ---- finding objects ----

	// A copy made by Instantiate is "NAME(Clone)": it answers to NAME too.
	static bool NameIs(Transform t, string name)
	{
		return t.name == name || t.name == name + "(Clone)";
	}

	static bool PathMatches(Transform t, string[] parts)
	{
		for (int i = parts.Length - 1; i >= 0; i--)
		{
			if (t == null || !NameIs(t, parts[i]))
				return false;
			t = t.parent;
		}
		return true;
	}

	// Every scene object under the roots of the active objects and of the named ones (switched off too).
	static List<Transform> SceneTransforms(string[] parts)
	{
		HashSet<Transform> roots = new HashSet<Transform>();
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
		{
			Transform t = o as Transform;
			while (t != null && t.parent != null)
				t = t.parent;
			if (t != null)
				roots.Add(t);
		}
		foreach (string part in parts)
		{
			GameObject named = Engine.FindAny(part);
			Transform t = named != null ? named.transform : null;
			while (t != null && t.parent != null)
				t = t.parent;
			if (t != null)
				roots.Add(t);
		}
		List<Transform> all = new List<Transform>();
		foreach (Transform root in roots)
			AddTree(root, all);
		return all;
	}

	static void AddTree(Transform t, List<Transform> all)
	{
		all.Add(t);
		for (int i = 0; i < t.childCount; i++)
			AddTree(t.GetChild(i), all);
	}

	// The active object of that name (or path); when several, one that takes a click.
	static GameObject FindActive(string path)
	{
		string[] parts = path.Split('/');
		GameObject found = null;
		int rank = -1;
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
		{
			Transform t = o as Transform;
			if (t == null || !t.gameObject.activeInHierarchy || !PathMatches(t, parts))
				continue;
			int r = t.GetComponent<Button>() != null ? 2 : t.GetComponent<Collider2D>() != null ? 1 : 0;
			if (r > rank)
			{
				found = t.gameObject;
				rank = r;
			}
		}
		return found;
	}

	// Any object of that name or path, switched off or not (an active one first).
	static GameObject FindAny(string path)
	{
		GameObject active = FindActive(path);
		if (active != null)
			return active;
		string[] parts = path.Split('/');
		foreach (Transform t in SceneTransforms(parts))
			if (PathMatches(t, parts))
				return t.gameObject;
		return null;
	}

	static string Show(string name)
	{
		GameObject go = FindAny(name);
		if (go == null)
			return "error: no object " + name;
		StringBuilder s = new StringBuilder(name + ":");
		TextMesh mesh = go.GetComponent<TextMesh>();
		Text text = go.GetComponent<Text>();
		if (mesh != null)
			s.Append(" text=\"" + mesh.text + "\"");
		else if (text != null)
			s.Append(" text=\"" + text.text + "\"");
		s.Append(go.activeInHierarchy ? " active" : go.activeSelf ? " inactive (parent off)" : " inactive");
		Vector3 p = go.transform.position;
		s.Append(string.Format(CultureInfo.InvariantCulture, " pos=({0:0.##}, {1:0.##}, {2:0.##})", p.x, p.y, p.z));
		Vector3 k = go.transform.localScale;
		if (k != new Vector3(1, 1, 1))
			s.Append(string.Format(CultureInfo.InvariantCulture, " scale=({0:0.###}, {1:0.###}, {2:0.###})", k.x, k.y, k.z));
		SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
		Image image = go.GetComponent<Image>();
		Sprite sprite = sr != null ? sr.sprite : image != null ? image.sprite : null;
		if (sprite != null)
			s.Append(" sprite=" + sprite.name);
		return s.ToString();
	}
}

public static class Program
{
	public static void Main()
	{
		StartPromoServer();
		Console.Write(Host.Start());
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.Write(Host.Command(line));
		PromoServer.Stop();
	}

	// With MD_PROMO_SERVER pointing at this machine, the cross-promotion server's replacement answers there
	// (unless something already listens on that port).
	static void StartPromoServer()
	{
		Uri url;
		string setting = Environment.GetEnvironmentVariable("MD_PROMO_SERVER");
		if (string.IsNullOrEmpty(setting) || !Uri.TryCreate(setting, UriKind.Absolute, out url))
			return;
		if (url.Host != "127.0.0.1" && url.Host != "localhost")
			return;
		try
		{
			PromoServer.Start(url.Port);
		}
		catch (Exception e)
		{
			Console.Error.WriteLine("promo server not started: " + e.Message);
		}
	}
}
