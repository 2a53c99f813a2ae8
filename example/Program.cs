// The start: a console host that loads the game's scenes as Unity would and takes a player's clicks
// as typed commands, one a line, until the input ends or the game quits. After each command it runs
// a frame and prints what changed on screen.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using OnScreenParts = System.Collections.Generic.Dictionary<UnityEngine.GameObject, (UnityEngine.Transform parent, string text)>;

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
		OnScreenParts before = OnScreen();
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
	static OnScreenParts OnScreen()
	{
		return Object.FindObjectsOfType<Transform>().ToDictionary(t => t.gameObject, t => (t.parent, t.GetComponent<Text>()?.text));
	}

	// Shown and hidden parts, from the topmost that changed; new and changed texts; moved parts.
	static void PrintChanges(OnScreenParts before, OnScreenParts after)
	{
		foreach ((GameObject part, (Transform parent, string text) now) in after)
		{
			if (!before.TryGetValue(part, out (Transform parent, string text) old))
			{
				if (Topmost(now.parent, before))
					Console.WriteLine("shown " + Describe(part, null));
				if (!string.IsNullOrEmpty(now.text))
					Console.WriteLine(Describe(part, now.text));
			}
			else if (old.text != now.text)
				Console.WriteLine(Describe(part, now.text));
			else if (old.parent != now.parent)
				Console.WriteLine(Describe(part, null) + " moved to " + now.parent.name);
		}
		foreach ((GameObject part, (Transform parent, string text) old) in before)
		{
			if (part && !after.ContainsKey(part) && Topmost(old.parent, after))
				Console.WriteLine("hidden " + Describe(part, null));
		}
	}

	// A part that changed is printed unless its parent changed with it; roots themselves are not.
	static bool Topmost(Transform parent, OnScreenParts other)
	{
		return parent != null && (parent.parent == null || other.ContainsKey(parent.gameObject));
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
