// The start: plays Unity's part, and no more. It loads the menu scene and places the objects of
// each scene that loads, runs the frames, and hands on the player's taps read from standard input,
// one a line:
//   <Component> <method> [argument]   a button wired to that public method; where no component of
//                                     that class is active, the class's public static method (the
//                                     host's part, such as UFE EndFight 1)
//   type <object> <text>              typing into that object's InputField
//   open <prefab path>                a screen that a script outside this project would open
// After each line it runs one second of frames and prints the screen: every active root object
// with the texts under it (there is no renderer).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

static class Program
{
	static readonly string[] MenuScene = { "CutSceneCamera", "AdController", "BackgroundMusicController", "UFEBridgeScript", "LevelSelectionManager", "MenuManager" };
	static readonly string[] MatchScene = { "AdController", "SoundEffectManager", "InGameEffectsMenuManager", "CFButtons", "MobileJoystick" };

	static void Main()
	{
		SceneManager.sceneLoaded += (scene, mode) =>
		{
			string[] placed = scene.name == "MainMenu" ? MenuScene : scene.name == "Football_Match" ? MatchScene : new string[0];
			foreach (string prefab in placed) Object.Instantiate(Resources.Load(prefab));
		};
		ControllerScript.LoadMainMenuScene();
		ShowScreen();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			Tap(line.Trim().Split(' ', 3));
			ShowScreen();
		}
	}

	static void Tap(string[] words)
	{
		if (words[0] == "open")
		{
			Object prefab = words.Length > 1 ? Resources.Load(string.Join(" ", words.Skip(1))) : null;
			if (prefab == null) Console.WriteLine("no prefab " + string.Join(" ", words.Skip(1)));
			else Object.Instantiate(prefab);
			return;
		}
		if (words[0] == "type")
		{
			InputField field = words.Length > 1 ? GameObject.Find(words[1])?.GetComponent<InputField>() : null;
			if (field == null) Console.WriteLine("no input field " + (words.Length > 1 ? words[1] : ""));
			else field.text = words.Length > 2 ? words[2] : string.Empty;
			return;
		}
		Component target = Object.FindObjectsOfType<Component>().FirstOrDefault(c => c.GetType().Name == words[0]);
		Type owner = target?.GetType() ?? AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == words[0]);
		if (owner == null) { Console.WriteLine("no component " + words[0]); return; }
		MethodInfo method = words.Length > 1 ? owner.GetMethod(words[1], BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance)) : null;
		if (method == null) { Console.WriteLine(words[0] + " has no method " + (words.Length > 1 ? words[1] : "")); return; }
		ParameterInfo[] parameters = method.GetParameters();
		object[] args = new object[parameters.Length];
		if (parameters.Length == 1)
		{
			string arg = words.Length > 2 ? words[2] : string.Empty;
			Type type = parameters[0].ParameterType;
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject named = GameObject.Find(arg);
				args[0] = type == typeof(GameObject) ? named : named?.GetComponent(type);
				if (args[0] == null) { Console.WriteLine("no object " + arg); return; }
			}
			else args[0] = Convert.ChangeType(arg, type);
		}
		try { method.Invoke(target, args); }
		catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
	}

	static void ShowScreen()
	{
		Engine.Run(1f);
		Console.WriteLine("--- screen ---");
		foreach (Transform root in Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
		{
			var texts = root.GetComponentsInChildren<Text>().Where(t => t.gameObject.activeInHierarchy && t.text.Length > 0).Select(t => t.name + ": " + t.text);
			Console.WriteLine("[" + root.name + "] " + string.Join(" | ", texts));
		}
	}
}
