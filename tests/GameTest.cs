/*
 * Base class for the game's xUnit tests, run one at a time. The constructor and Dispose both reset
 * the scene, PlayerPrefs, ad and URL records and the writable static fields of the game's
 * assembly. Helpers instantiate Resources prefabs, place the menu or match scene and advance the
 * engine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Object = UnityEngine.Object;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean scene, clean PlayerPrefs and the game's statics as at launch.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected static readonly string[] MenuScene = { "CutSceneCamera", "AdController", "BackgroundMusicController", "UFEBridgeScript", "LevelSelectionManager" };
	protected static readonly string[] MatchScene = { "AdController", "SoundEffectManager", "InGameEffectsMenuManager", "CFButtons", "MobileJoystick" };

	static Dictionary<FieldInfo, object> launch;

	protected GameTest() { Clean(); }
	public void Dispose() { Clean(); }

	static void Clean()
	{
		foreach (Transform root in Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
		{
			// Destroy applies only when a frame runs, so the roots are deactivated first and
			// Engine.Run(0) then completes the removal.
			root.gameObject.SetActive(false);
			Object.Destroy(root.gameObject);
		}
		Engine.Run(0);
		// The first call snapshots the static values, and later calls restore from that snapshot.
		launch ??= typeof(GameConstants).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		foreach (var (field, value) in launch)
			field.SetValue(null, value is ICollection && !(value is Array) ? Activator.CreateInstance(value.GetType()) : value);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		UFE.config = null;
		UFE.gameMode = GameMode.VersusMode;
		Advertisement.videoReady = true;
		Advertisement.result = ShowResult.Finished;
		Advertisement.shown.Clear();
		Application.openedURLs.Clear();
		Application.loadedLevelName = "MainMenu";
	}

	/// <summary>Instantiates a prefab from Resources, as the scripts do.</summary>
	protected static GameObject Open(string path) { return (GameObject)Object.Instantiate(Resources.Load(path)); }
	/// <summary>
	/// Indexing [0] throws if no component of type T exists.
	/// </summary>
	protected static T Open<T>(string path) { return Open(path).GetComponentsInChildren<T>()[0]; }

	/// <summary>Places the menu scene's objects, as the start does on loading it.</summary>
	protected static void PlaceMenuScene() { foreach (string prefab in MenuScene) Open(prefab); }
	/// <summary>Loads "Football_Match" from the menu scene and places its objects, as the start does.</summary>
	protected static void PlaceMatchScene()
	{
		PlaceMenuScene();
		ControllerScript.LoadGamePlayScene();
		// A requested scene load applies at the end of a frame, so this completes it before the
		// match prefabs are placed.
		Run(0);
		foreach (string prefab in MatchScene) Open(prefab);
		Run(0);
	}

	protected static void Run(float seconds) { Engine.Run(seconds); }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static bool Exists(string name) { return GameObject.Find(name) != null; }
	/// <summary>
	/// Unlike Find, this counts every match, so duplicates show.
	/// </summary>
	protected static int Count(string name) { return Object.FindObjectsOfType<Transform>().Count(t => t.name == name); }
}
