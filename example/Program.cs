// The host: does the Unity player's part on the stand-in engine. It creates the GameLaunch object,
// runs frames of 1/30 s and reads typed commands from standard input (see README).
using System;
using System.Globalization;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	const float FrameTime = 1f / 30f;

	public static void Main()
	{
		new GameObject("GameLaunch").AddComponent<GameLaunch>();
		// One frame runs before the prompt so the new launch component gets its first update
		// before any command is read.
		Player.Step(FrameTime);
		Console.WriteLine("ready: wait <s> | click <path> | press <path> | release <path> | tap <x> <y> | drag <x1> <y1> <x2> <y2> | show [path] | pause | resume | quit");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Splits into the command word and the remainder only, so a UI path containing spaces
			// stays whole in rest.
			string[] args = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (args.Length == 0)
				continue;
			string rest = args.Length > 1 ? args[1].Trim() : string.Empty;
			// Parse failures and missing arguments throw here; they are printed and the loop keeps
			// reading.
			try
			{
				// Run returns false only for quit, which has already called Player.Quit, so the
				// call after the loop is skipped.
				if (!Run(args[0], rest))
					return;
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
		// End of input, as with a piped script, shuts the player down the same way as quit.
		Player.Quit();
	}

	static bool Run(string command, string rest)
	{
		switch (command)
		{
			case "wait":
				// Only the first word is read; anything after it is ignored.
				Player.Run(Number(rest.Split(' ')[0]), FrameTime);
				break;
			case "click":
			case "press":
			case "release":
				GameObject target = FindUI(rest);
				if (target == null)
				{
					Console.WriteLine("not found: " + rest);
					break;
				}
				if (command == "click") Player.Click(target);
				else if (command == "press") Player.Press(target);
				else Player.Release(target);
				// Each UI action is followed by one frame; tap and drag do not step here.
				Player.Step(FrameTime);
				break;
			case "tap":
				// Extra spaces are tolerated; fewer than two numbers throws
				// IndexOutOfRangeException, and extra numbers are ignored.
				string[] p = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				Player.Tap(Number(p[0]), Number(p[1]));
				break;
			case "drag":
				string[] d = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				Player.Drag(Number(d[0]), Number(d[1]), Number(d[2]), Number(d[3]));
				break;
			case "show":
				Show(rest);
				break;
			case "pause":
				Player.Pause();
				break;
			case "resume":
				Player.Resume();
				break;
			case "quit":
				Player.Quit();
				return false;
			default:
				Console.WriteLine("unknown command: " + command);
				break;
		}
		return true;
	}

	static float Number(string s)
	{
		// Invariant culture, so "0.5" parses the same under any system locale and "0,5" fails.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A path under the UI root, with or without the level object: "UIMainPanel/BtnGrowUp".
	/// A part "name#k" is the k-th (from 1) of the children with that name.
	/// </summary>
	static GameObject FindUI(string path)
	{
		Transform root = UIMgr.Root;
		Transform found = FindPath(root, path);
		// If the path does not start at the root, each level object is tried in child order and
		// the first match wins.
		for (int i = 0; found == null && i < root.childCount; i++)
		{
			found = FindPath(root.GetChild(i), path);
		}
		return found != null ? found.gameObject : null;
	}

	static Transform FindPath(Transform node, string path)
	{
		foreach (string part in path.Split('/'))
		{
			// LastIndexOf lets a name contain '#': "a#b#2" is the 2nd child named "a#b".
			int hash = part.LastIndexOf('#');
			if (hash < 0)
			{
				node = node.Find(part);
			}
			else
			{
				string name = part.Substring(0, hash);
				// A non-numeric k throws FormatException; k of 0 or below never reaches zero, so
				// nothing is found.
				int k = int.Parse(part.Substring(hash + 1), CultureInfo.InvariantCulture);
				Transform parent = node;
				node = null;
				for (int i = 0; i < parent.childCount && node == null; i++)
				{
					// k counts down only on name matches, so "Btn#2" skips children with other
					// names.
					if (parent.GetChild(i).name == name && --k == 0)
						node = parent.GetChild(i);
				}
			}
			if (node == null)
				return null;
		}
		return node;
	}

	static void Show(string path)
	{
		Transform root = UIMgr.Root;
		if (path.Length > 0)
		{
			GameObject go = FindUI(path);
			if (go == null)
			{
				Console.WriteLine("not found: " + path);
				return;
			}
			root = go.transform;
		}
		// The printed paths carry the given prefix, so they can be fed back to click or press.
		PrintTexts(root, path);
		Console.Write("open panels:");
		// Lists the children of every level regardless of active state, unlike PrintTexts.
		for (int i = 0; i < UIMgr.Root.childCount; i++)
		{
			Transform level = UIMgr.Root.GetChild(i);
			for (int j = 0; j < level.childCount; j++)
			{
				Console.Write(" " + level.GetChild(j).name);
			}
		}
		Console.WriteLine();
	}

	static void PrintTexts(Transform node, string path)
	{
		// An inactive node hides its whole subtree, even children that are active themselves.
		if (!node.gameObject.activeInHierarchy)
			return;
		Text text = node.GetComponent<Text>();
		if (text != null)
		{
			Console.WriteLine(path + " = " + text.text);
		}
		for (int i = 0; i < node.childCount; i++)
		{
			Transform child = node.GetChild(i);
			PrintTexts(child, path.Length > 0 ? path + "/" + child.name : child.name);
		}
	}
}
