using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>Test helper: a fresh example scene with an empty save folder, driven by the example's own commands.</summary>
static class Game
{
	public static string Folder;

	public static void New()
	{
		Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Restart();
	}

	static readonly Dictionary<FieldInfo, object> initialStatics = new Dictionary<FieldInfo, object>();

	static Game()
	{
		foreach (Type type in typeof(TouchZone).Assembly.GetTypes())
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) initialStatics[f] = f.GetValue(null);
	}

	/// <summary>A new start in the same save folder: the game's statics go back to their initial values, as in a new process.</summary>
	public static void Restart()
	{
		foreach (KeyValuePair<FieldInfo, object> s in initialStatics)
			s.Key.SetValue(null, s.Value is Array ? ((Array)s.Value).Clone() : s.Value);
		Program.Start(Folder);
	}

	public static string Do(params string[] commands)
	{
		string last = null;
		foreach (string c in commands) last = Program.Execute(c);
		return last;
	}

	public static T Get<T>(string path) where T : Component { return GameObject.Find(path).GetComponent<T>(); }

	/// <summary>From the pre-menu through the garage (rider selected) to the level select.</summary>
	public static string ToLevelSelect()
	{
		return Do("click GameController StartMenuAnimation", "click GameController ClickPlayFromMenu", "click UI/Garage/Bike SelectRider",
			"click GameController ClickPlayFromPlayerSelection");
	}

	/// <summary>The level (an index) unlocked and loaded from the level select.</summary>
	public static string IntoLevel(int level)
	{
		Get<PlayerPrefsData>("Cake").SetUnlockedLevelCount(level);
		ToLevelSelect();
		return Do("wait 0.1", "click UI/LevelSelect/" + (level < 10 ? "Set1" : "Set2") + "/Level" + (level + 1) + " LoadLevel");
	}

	/// <summary>Level 2 (index 1, no instructions) loaded with the camera sweep skipped, ready to ride.</summary>
	public static void Ready()
	{
		IntoLevel(1);
		Do("click CameraLust ReadyToPlay");
	}

	/// <summary>Riding level 2: ready, then the first Up press.</summary>
	public static void Riding()
	{
		Ready();
		Do("hold UpArrow 0.02");
	}

	public static SoundControl Sound { get { return Get<SoundControl>("Sound"); } }
	public static Rigidbody Body(string part) { return Get<Rigidbody>("Stigma(Clone)/" + part); }

	/// <summary>Puts the bike on the ground: its rear wheel just above the end ramp's main part.</summary>
	public static void Land()
	{
		GameObject.Find("Stigma(Clone)").transform.position = GameObject.Find("RampNormal(Clone)/Ramp_Main").transform.position + new Vector3(1, 1.5f, 0);
	}
}
