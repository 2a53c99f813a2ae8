// The start: a console host that loads the game's scenes as Unity would and takes a player's clicks
// as typed commands, one a line, until the input ends or the game quits. After each command it runs
// a frame and prints what changed on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	const string Usage = "commands: click Panel/button | pick Panel/dropdown N | wait seconds | call Panel Method args... | show Panel";
	static bool quit;

	public static void Main()
	{
		Application.quitting += () => quit = true;
		Console.WriteLine(Usage);
		Start();
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
			Execute(line);
	}

	// Loads the first scene in build order.
	public static void Start()
	{
		Scenes.Register();
		SceneManager.LoadScene(0);
		Execute("wait 0");
	}

	public static void Execute(string line)
	{
		Dictionary<GameObject, (Transform parent, string text)> before = OnScreen();
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words[0])
			{
				case "click":
					Button button = Find(words[1])?.GetComponent<Button>();
					if (OnScreen(button, words[1]))
						button.onClick.Invoke();
					break;
				case "pick":
					Dropdown dropdown = Find(words[1])?.GetComponent<Dropdown>();
					if (OnScreen(dropdown, words[1]))
						dropdown.value = int.Parse(words[2]);
					break;
				case "wait":
					for (long left = (long)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 1e6); left > 0; left -= 100000)
						EngineHost.RunFrame(Math.Min(left, 100000) / 1e6f);
					break;
				case "call":
					MonoBehaviour panel = Find(words[1])?.GetComponent<MonoBehaviour>();
					if (OnScreen(panel, words[1]))
						Call(panel, words[2], words.Skip(3).ToArray());
					break;
				case "show":
					foreach (Transform part in Find(words[1]).GetComponentsInChildren<Transform>(false).Skip(1))
						Console.WriteLine("  " + Describe(part.gameObject, part.GetComponent<Text>()?.text));
					break;
				default:
					Console.WriteLine(Usage);
					break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			Console.WriteLine(Usage);
		}
		EngineHost.RunFrame(0);
		PrintChanges(before, OnScreen());
	}

	// The object named name under the root named panel, or the root itself.
	public static GameObject Find(string path)
	{
		string[] names = path.Split('/');
		Transform root = Object.FindObjectsOfType<Transform>().FirstOrDefault(t => t.parent == null && t.name == names[0]);
		if (root == null || names.Length == 1)
			return root?.gameObject;
		return root.gameObject.GetComponentsInChildren<Transform>(true).FirstOrDefault(t => t.name == names[1])?.gameObject;
	}

	static bool OnScreen(Component part, string path)
	{
		if (part != null && part.gameObject.activeInHierarchy)
			return true;
		Console.WriteLine(path + " is not on screen");
		return false;
	}

	// A panel's public method, with the arguments converted to its parameters.
	static void Call(MonoBehaviour panel, string name, string[] args)
	{
		MethodInfo method = panel.GetType().GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
		if (method == null)
		{
			Console.WriteLine(panel.name + " has no method " + name + " with " + args.Length + " arguments");
			return;
		}
		object[] values = method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
		object result = method.Invoke(panel, values);
		if (result != null)
			Console.WriteLine(name + ": " + result);
	}

	// Every object on screen, with its parent and its text if it has one.
	static Dictionary<GameObject, (Transform parent, string text)> OnScreen()
	{
		return Object.FindObjectsOfType<Transform>().ToDictionary(t => t.gameObject, t => (t.parent, t.GetComponent<Text>()?.text));
	}

	// Shown and hidden parts, from the topmost that changed; new and changed texts; moved parts.
	static void PrintChanges(Dictionary<GameObject, (Transform parent, string text)> before, Dictionary<GameObject, (Transform parent, string text)> after)
	{
		foreach (KeyValuePair<GameObject, (Transform parent, string text)> now in after)
		{
			Transform parent = now.Value.parent;
			if (!before.TryGetValue(now.Key, out (Transform parent, string text) old))
			{
				if (parent != null && (parent.parent == null || before.ContainsKey(parent.gameObject)))
					Console.WriteLine("shown " + Describe(now.Key, null));
				if (!string.IsNullOrEmpty(now.Value.text))
					Console.WriteLine(Describe(now.Key, now.Value.text));
			}
			else if (old.text != now.Value.text)
				Console.WriteLine(Describe(now.Key, now.Value.text));
			else if (old.parent != parent)
				Console.WriteLine(Describe(now.Key, null) + " moved to " + parent.name);
		}
		foreach (KeyValuePair<GameObject, (Transform parent, string text)> old in before)
		{
			Transform parent = old.Value.parent;
			if (old.Key && !after.ContainsKey(old.Key) && parent != null && (parent.parent == null || after.ContainsKey(parent.gameObject)))
				Console.WriteLine("hidden " + Describe(old.Key, null));
		}
	}

	// Panel/part, the panel's View standing for the panel itself, with the text if there is one.
	static string Describe(GameObject part, string text)
	{
		Transform root = part.transform;
		while (root.parent != null)
			root = root.parent;
		string path = root == part.transform || (part.name == "View" && part.transform.parent == root) ? root.name : root.name + "/" + part.name;
		return text == null ? path : path + ": " + text;
	}
}
