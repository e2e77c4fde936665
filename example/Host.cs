// The engine player's part: runs frames for each command and shows the screen as text.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static string Load(string level)
	{
		return Play(() => { Application.LoadLevel(level); Frames(2); return ""; });
	}

	/// One command: click CAPTION | click X Y | key NAME | hold NAME N | axis NAME VALUE | wait N | look NAME.
	public static string Run(string command)
	{
		return Play(() => Do(command));
	}

	static string Do(string command)
	{
		string verb = command.Split(' ')[0], rest = command.Substring(verb.Length).Trim();
		string[] words = rest.Split(' ');
		string last = words[words.Length - 1], name = rest.Substring(0, Math.Max(0, rest.Length - last.Length)).Trim();
		switch (verb)
		{
			case "click": return Click(rest);
			case "key": return Hold(rest, 1);
			case "hold": return Hold(name, int.Parse(last));
			case "axis": Input.SetAxis(name, float.Parse(last, CultureInfo.InvariantCulture)); Frames(1); return "";
			case "wait": Frames(int.Parse(rest)); return "";
			case "look": return Look(rest);
			default: return "unknown command: " + command + "\n";
		}
	}

	static string Hold(string keyName, int frames)
	{
		if (!Enum.TryParse(keyName, out KeyCode key)) return "unknown key: " + keyName + "\n";
		Input.SetKey(key, true);
		Frames(frames);
		Input.SetKey(key, false);
		Frames(1);
		return "";
	}

	static string Click(string caption)
	{
		string[] xy = caption.Split(' ');
		if (xy.Length == 2 && float.TryParse(xy[0], out float x) && float.TryParse(xy[1], out float y))
		{
			Engine.Click(new Vector2(x, y));
			Frames(2);
			return "";
		}
		var drawn = Engine.Drawn.FirstOrDefault(d => d.kind == "Button" && d.text == caption);
		if (drawn != null)
		{
			Engine.Click(new Vector2(drawn.rect.x + drawn.rect.width / 2, drawn.rect.y + drawn.rect.height / 2));
			Frames(2);
			return "";
		}
		var button = Active<Button>().FirstOrDefault(b => b.caption == caption);
		if (button == null) return "unknown button: " + caption + "\n";
		button.onClick.Invoke();
		Frames(2);
		return "";
	}

	/// Each object of that name in the scene: position, angles, whether it is inactive and which behaviours are off.
	static string Look(string name)
	{
		var found = Engine.Objects.Where(go => go.name == name).ToArray();
		if (found.Length == 0) return "unknown object: " + name + "\n";
		return string.Concat(found.Select(go =>
		{
			var off = go.GetComponents<Behaviour>().Where(b => !b.enabled).Select(b => b.GetType().Name).ToArray();
			return name + " at " + Three(go.transform.position) + " angles " + Three(go.transform.eulerAngles)
				+ (go.activeSelf ? "" : " inactive") + (off.Length > 0 ? " off: " + string.Join(", ", off) : "") + "\n";
		}));
	}

	static string Three(Vector3 v)
	{
		return "(" + string.Join(", ", new[] { v.x, v.y, v.z }.Select(f => (Math.Round(f, 2) + 0).ToString("0.00", CultureInfo.InvariantCulture))) + ")";
	}

	/// A thing drawn: a label, a [button], a <slider V>, or a <texture> turned N degrees by the GUI matrix.
	static string Shown(Drawing d)
	{
		if (d.kind == "Label") return d.text;
		if (d.kind == "Button") return "[" + d.text + "]";
		if (d.kind == "Slider") return "<slider " + d.text + ">";
		int turn = ((int)Math.Round(Math.Atan2(d.matrix[1, 0], d.matrix[0, 0]) * 180 / Math.PI) + 360) % 360;
		return "<" + d.text + ">" + (turn != 0 ? " turned " + turn : "");
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.Frame();
	}

	static T[] Active<T>() where T : Behaviour
	{
		return Engine.Objects.Where(go => go.activeSelf).SelectMany(go => go.GetComponents<T>()).Where(c => c.enabled).ToArray();
	}

	/// Runs the frames with the log caught, then shows the screen and the log.
	static string Play(Func<string> frames)
	{
		var console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		string said;
		try { said = frames(); }
		finally { Console.SetOut(console); }
		var screen = new StringBuilder("== " + Application.loadedLevelName + " ==" + (Screen.fullScreen ? " (full screen)" : "") + "\n");
		foreach (var d in Engine.Drawn) screen.Append(Shown(d) + "\n");
		foreach (var b in Active<Button>()) screen.Append("[" + b.caption + "]\n");
		foreach (var t in Active<Text>()) screen.Append(t.text.Replace("\n", " / ") + "\n");
		foreach (var i in Active<Image>()) screen.Append(i.gameObject.name + ": " + i.fillAmount.ToString("0.00") + "\n");
		foreach (var line in log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Distinct())
			screen.Append("log: " + line.TrimEnd() + "\n");
		return screen + said;
	}
}
