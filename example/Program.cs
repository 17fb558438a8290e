// The host's part: loads the main scene, then plays it from typed commands, one a line (README lists them).
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main()
	{
		// UTF-8 output so that the ♪ sound lines and the non-ASCII scene text print intact.
		Console.OutputEncoding = Encoding.UTF8;
		Driver.LoadScene(1);
		string line;
		// Ends at the end of input, or after a command makes the game call Application.Quit, which
		// sets Driver.quit.
		while (!Driver.quit && (line = Console.ReadLine()) != null)
		{
			// RemoveEmptyEntries makes repeated spaces harmless, and a blank line gives no words
			// and is skipped.
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			Run(words[0], words.Skip(1).ToArray());
		}
	}

	static void Run(string command, string[] args)
	{
		switch (command)
		{
		// With no count, wait advances one frame. A count that is not a number makes int.Parse
		// throw.
		case "wait": Driver.Frame(args.Length > 0 ? int.Parse(args[0]) : 1); break;
		case "key":
			if (Enum.TryParse(args.FirstOrDefault(), out KeyCode key)) Driver.Key(key);
			else Console.WriteLine("no key " + args.FirstOrDefault());
			break;
		// Parsing uses the invariant culture, so "1.5" reads the same in every locale.
		case "move": Driver.Move(Number(args[0]), Number(args[1])); break;
		case "enter": With(args, Driver.Enter); break;
		case "exit": Driver.Exit(); break;
		case "down": Driver.Down(); break;
		case "up": Driver.Up(); break;
		case "click":
			// With no name, click presses wherever the pointer already is. With a name, it presses
			// only if that object was found and entered.
			if (args.Length == 0 || With(args, Driver.Enter)) { Driver.Down(); Driver.Up(); }
			break;
		case "rclick": Driver.Down(1); Driver.Up(1); break;
		case "show":
			if (args.Length == 0) foreach (GameObject root in Driver.Roots()) Show(root, 0);
			else With(args, g => Show(g, 0));
			break;
		default: Console.WriteLine("unknown command " + command); break;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// Calls act on the Nth active object of that name; says so when there is none.
	static bool With(string[] args, Action<GameObject> act)
	{
		// The optional second word is a 0-based index among same-named objects, so "Target(Clone)
		// 1" picks the second one.
		GameObject g = args.Length > 0 ? Driver.Find(args[0], args.Length > 1 ? int.Parse(args[1]) : 0) : null;
		if (g == null) Console.WriteLine("no active object " + string.Join(" ", args));
		else act(g);
		return g != null;
	}

	static void Show(GameObject g, int depth)
	{
		var sb = new StringBuilder(new string(' ', depth * 2) + g.name);
		if (g.tag != "Untagged") sb.Append(" #" + g.tag);
		Vector3 p = g.transform.position;
		sb.AppendFormat(CultureInfo.InvariantCulture, " ({0:0.#}, {1:0.#})", p.x, p.y);
		if (g.transform.localScale.x != 1) sb.AppendFormat(CultureInfo.InvariantCulture, " scale={0:0.##}", g.transform.localScale.x);
		if (g.GetComponent<Text>() is Text text) sb.Append(" text=\"" + text.text.Replace("\n", "\\n") + "\"");
		if (g.GetComponent<Slider>() is Slider slider) sb.AppendFormat(CultureInfo.InvariantCulture, " slider={0:0.##}/{1:0.##}", slider.value, slider.maxValue);
		// Text is also a Graphic, so it is excluded to keep text lines from also reporting an
		// image.
		if (g.GetComponent<Graphic>() is Graphic image && !(image is Text))
		{
			sb.Append(image.enabled ? " image" : " image=off");
			if (image.color.a < 1) sb.AppendFormat(CultureInfo.InvariantCulture, " alpha={0:0.##}", image.color.a);
		}
		Console.WriteLine(sb);
		// GetComponentsInChildren returns g itself and its whole active subtree. The parent filter
		// keeps only direct children, so each object prints once, at its own depth.
		foreach (Transform child in g.GetComponentsInChildren<Transform>(false).Where(t => t.parent == g.transform))
			Show(child.gameObject, depth + 1);
	}
}
