// The host's typed commands, one a line: each does what a player (or Unity) would, then prints what changed
// on screen: labels, what was shown or hidden, objects made or removed, sounds, and the scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Commands
{
	// After a scene loads, a few frames run so its scripts start, as the first frames would in Unity.
	const float Settle = 0.1f;

	public const string Help = "commands: scene NAME | lang ko|en | wait SECONDS | click NAME | key NAME | touch X Y | "
		+ "hit A B | trigger A B | show NAME | add COMPONENT | quit";

	// Runs one command line; false once it is quit.
	public static bool Run(string line)
	{
		// Splitting into at most two parts keeps spaces inside the argument, so "hit Ground
		// Boundary Character" gives command "hit" and argument "Ground Boundary Character".
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string command = words[0], arg = words.Length > 1 ? words[1].Trim() : "";
		if (command == "quit") return false;
		// Blank lines and lines starting with # return before any snapshot is taken, so they print
		// nothing.
		if (command == "" || command.StartsWith("#")) return true;

		// The report needs the state from before the command: the load counter to spot a scene
		// change, each object's shown text, and the top-level objects to spot removals.
		int loads = Engine.Loads;
		Dictionary<GameObject, string> before = Snapshot();
		// Only top-level objects are kept, so removing a parent with children is reported once
		// rather than once per child.
		HashSet<GameObject> roots = new HashSet<GameObject>(before.Keys.Where(go => go.transform.parent == null));
		// Cleared here so the sound line lists only what this command played.
		Engine.Played.Clear();
		switch (command)
		{
		case "scene":
			if (!Engine.HasScene(arg)) { Say("no scene named " + arg); return true; }
			Engine.Load(arg);
			break;
		case "lang":
			Application.systemLanguage = arg == "ko" ? SystemLanguage.Korean : SystemLanguage.English;
			Say("language " + Application.systemLanguage + " (from the next scene load)");
			break;
		case "wait":
			float seconds;
			// The invariant culture makes "0.5" parse the same whatever the machine's locale.
			if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) { Say("wait takes seconds"); return true; }
			Engine.Run(seconds);
			break;
		case "click":
			GameObject target = Find(arg);
			if (target == null) return true;
			UIButton button = target.GetComponent<UIButton>();
			// A disabled button takes no click, and the command ends with no report.
			if (button != null && !button.isEnabled) { Say(arg + " is disabled"); return true; }
			// OnClick goes to every script on the object, then one frame runs so their effects
			// show before the report.
			target.SendMessage("OnClick");
			Engine.Frame();
			break;
		case "key":
			KeyCode key;
			// Enum.TryParse is case-sensitive here, so "Escape" matches a key but "escape" does
			// not.
			if (!Enum.TryParse(arg, out key)) { Say("no key named " + arg); return true; }
			Engine.Press(key);
			Engine.Frame();
			break;
		case "touch":
			string[] xy = arg.Split(' ');
			float x, y;
			if (xy.Length != 2 || !float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
				|| !float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) { Say("touch takes X Y"); return true; }
			Engine.Touch(x, y);
			Engine.Frame();
			break;
		case "hit":
		case "trigger":
			GameObject[] pair = Pair(arg);
			if (pair == null) { Say(command + " takes two objects on screen: " + arg); return true; }
			Engine.Contact(pair[0], pair[1], command == "trigger");
			Engine.Frame();
			break;
		case "show":
			// Unlike click, show searches the scene's object list by exact name, so it can also
			// describe a hidden object; it returns before the report.
			GameObject shown = Engine.SceneObjects.FirstOrDefault(go => go.name == arg);
			Say(shown == null ? "no object named " + arg : arg + ": " + Describe(shown));
			return true;
		case "add":
			// The name is looked up, namespace included, in the assembly that holds RzConst, and
			// only MonoBehaviour types are accepted.
			Type type = typeof(RzConst).Assembly.GetType(arg);
			if (type == null || !typeof(MonoBehaviour).IsAssignableFrom(type)) { Say("no script named " + arg); return true; }
			new GameObject(arg).AddComponent(type);
			Engine.Frame();
			break;
		default:
			Say("unknown command: " + command + ". " + Help);
			return true;
		}
		// After a scene load a further Settle seconds run, so the new scene's scripts start before
		// anything is reported.
		if (Engine.Loads != loads) Engine.Run(Settle);
		Report(before, roots, loads);
		return true;
	}

	static void Say(string text) { Console.WriteLine("  " + text); }

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Say("no object named " + name + " on screen");
		return go;
	}

	// Names hold spaces ("Ground Boundary"): the pair is the split where both sides name objects on screen.
	static GameObject[] Pair(string arg)
	{
		// Each space is tried from left to right, and the first split where both halves are found
		// wins: for "Ground Boundary Character", "Ground" fails, then "Ground Boundary" and
		// "Character" both match.
		for (int i = arg.IndexOf(' '); i > 0; i = arg.IndexOf(' ', i + 1))
		{
			GameObject a = GameObject.Find(arg.Substring(0, i)), b = GameObject.Find(arg.Substring(i + 1));
			if (a != null && b != null) return new[] { a, b };
		}
		return null;
	}

	static Dictionary<GameObject, string> Snapshot()
	{
		return Engine.SceneObjects.ToDictionary(go => go, Shown);
	}

	// What a diff compares: null while hidden.
	static string Shown(GameObject go) { return go.activeInHierarchy ? Text(go) : null; }

	// A label's text, a toggle's or a button's state: what a diff reports.
	static string Text(GameObject go)
	{
		UILabel label = go.GetComponent<UILabel>();
		UIToggle toggle = go.GetComponent<UIToggle>();
		UIButton button = go.GetComponent<UIButton>();
		return label != null ? Quoted(label) : toggle != null ? On(toggle) : button != null ? Enabled(button) : "";
	}

	/// <summary>
	/// Line breaks become " / " so each reported value fits on one output line.
	/// </summary>
	static string Quoted(UILabel label) { return "\"" + label.text.Replace("\n", " / ") + "\""; }

	static string On(UIToggle toggle) { return toggle.value ? "on" : "off"; }

	static string Enabled(UIButton button) { return button.isEnabled ? "enabled" : "disabled"; }

	static void Report(Dictionary<GameObject, string> before, HashSet<GameObject> roots, int loads)
	{
		// After a scene load only the new scene's name is printed, with no object diff.
		if (Engine.Loads != loads)
			Say("scene " + Engine.Scene);
		else
		{
			List<GameObject> made = new List<GameObject>();
			foreach (GameObject go in Engine.SceneObjects)
			{
				string was;
				// Objects missing from the snapshot are new; only new roots are listed, so a
				// spawned object with children counts once.
				if (!before.TryGetValue(go, out was))
				{
					if (go.transform.parent == null) made.Add(go);
					continue;
				}
				string now = Shown(go);
				Transform parent = go.transform.parent;
				// True when the parent's own visibility flipped during this command: the snapshot
				// holds null for a parent that was hidden, and the two sides differ exactly when
				// that changed. The child's own flip is then left unsaid.
				bool parentChanged = parent != null && (before[parent.gameObject] == null) != !parent.gameObject.activeInHierarchy;
				if ((was == null) != (now == null))
				{
					if (!parentChanged) Say(go.name + (now == null ? " hidden" : " shown"));
				}
				else if (now != null && now != was) Say(go.name + ": " + now);
			}
			Counted("+", made);
			// Snapshot roots that now compare equal to null were destroyed during the command.
			Counted("-", roots.Where(go => go == null));
		}
		if (Engine.Played.Count > 0)
			Say("♪ " + string.Join(", ", Engine.Played.Select(p => p.Replace("Sound/", "")).GroupBy(p => p)
				.Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key)));
		Engine.Played.Clear();
	}

	static void Counted(string sign, IEnumerable<GameObject> objects)
	{
		// Same-named objects share one line, so two new Coin objects print "+ Coin x2".
		foreach (IGrouping<string, GameObject> group in objects.GroupBy(go => go.name))
			Say(sign + " " + group.Key + (group.Count() > 1 ? " x" + group.Count() : ""));
	}

	// What the screen shows of an object.
	public static string Describe(GameObject go)
	{
		List<string> parts = new List<string>();
		if (!go.activeInHierarchy) parts.Add("hidden");
		UILabel label = go.GetComponent<UILabel>();
		if (label != null) parts.Add(Quoted(label) + (label.enabled ? "" : " (off)"));
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null)
			parts.Add(string.Format(CultureInfo.InvariantCulture, "sprite {0} fill {1:0.###}{2}{3}", sprite.spriteName == "" ? "-" : sprite.spriteName,
				sprite.fillAmount, sprite.enabled ? "" : " (off)", sprite.color.r < 1f ? " dimmed" : ""));
		UIButton button = go.GetComponent<UIButton>();
		if (button != null) parts.Add(Enabled(button));
		UIToggle toggle = go.GetComponent<UIToggle>();
		if (toggle != null) parts.Add(On(toggle));
		UIProgressBar bar = go.GetComponent<UIProgressBar>();
		if (bar != null) parts.Add(string.Format(CultureInfo.InvariantCulture, "bar {0:0.###}", bar.value));
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		if (renderer != null) parts.Add("sprite " + (renderer.sprite == null ? "-" : renderer.sprite.name));
		MeshRenderer mesh = go.GetComponent<MeshRenderer>();
		if (mesh != null) parts.Add("material " + (mesh.material == null ? "-" : mesh.material.name));
		MobHpBar hp = go.GetComponent<MobHpBar>();
		if (hp != null) parts.Add("hp " + hp.HP);
		// Position is added only when nothing else was: parts is empty for a visible object and
		// holds just "hidden" for a hidden one.
		if (parts.Count == (go.activeInHierarchy ? 0 : 1))
		{
			Vector3 p = go.transform.position;
			Camera camera = Camera.main;
			parts.Add(string.Format(CultureInfo.InvariantCulture, "at ({0:0.00}, {1:0.00})", p.x, p.y) + (camera == null ? "" :
				string.Format(CultureInfo.InvariantCulture, " screen ({0:0}, {1:0})", (p.x - camera.transform.position.x) * Camera.PixelsPerUnit + Camera.ScreenWidth / 2f,
					(p.y - camera.transform.position.y) * Camera.PixelsPerUnit + Camera.ScreenHeight / 2f)));
		}
		return string.Join(", ", parts);
	}
}
