using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: does the host's part. It builds the scene, runs frames, and reads one command a line from standard input,
/// then prints what a player would see: the active screens and the texts of their visible labels.
/// </summary>
public static class Program
{
	const string RiderTrigger = "BodyTrigger";

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "save");
		Console.WriteLine(Screens());
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (line.Trim().Length == 0) continue;
			try
			{
				Console.WriteLine(Execute(line));
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	/// <summary>Builds the scene with this save folder and runs its first frame.</summary>
	public static void Start(string saveFolder)
	{
		Application.persistentDataPath = saveFolder;
		Scene.Build();
		Engine.Frame();
	}

	/// <summary>Runs one command and returns what the player sees afterwards (or what `show` asks for).</summary>
	public static string Execute(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
			case "click":
				Find(w[1]).SendMessage(w[2]);
				Engine.Frame();
				break;
			case "slide":
				Find(w[1]).GetComponent<UISlider>().value = Number(w[2]);
				Engine.Frame();
				break;
			case "hold":
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1]);
				Engine.SetKey(key, true);
				Run(Number(w[2]));
				Engine.SetKey(key, false);
				Engine.Frame();
				break;
			case "wait":
				Run(Number(w[1]));
				break;
			case "touch":
			case "leave":
				Contact(Find(w[1]), Find(w.Length > 2 ? w[2] : RiderTrigger), w[0] == "touch");
				Engine.Frame();
				break;
			case "show":
				return Show(Find(w[1]));
			default:
				return "unknown command: " + w[0];
		}
		return Engine.QuitRequested ? "quit" : Screens();
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static GameObject Find(string path)
	{
		GameObject go = GameObject.Find(path);
		if (go == null) throw new ArgumentException("no active object " + path);
		return go;
	}

	/// <summary>Runs frames for that many seconds of unscaled time.</summary>
	public static void Run(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Engine.FrameTime); i > 0 && !Engine.QuitRequested; i--) Engine.Frame();
	}

	/// <summary>What the physics engine would report when two colliders meet or part: trigger messages on both sides if
	/// either is a trigger, else collision messages.</summary>
	public static void Contact(GameObject a, GameObject b, bool enter)
	{
		Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
		if (!enter || ca.isTrigger || cb.isTrigger)
		{
			string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
			a.SendMessage(message, cb);
			b.SendMessage(message, ca);
		}
		else
		{
			a.SendMessage("OnCollisionEnter", new Collision(cb));
			b.SendMessage("OnCollisionEnter", new Collision(ca));
		}
	}

	static string Show(GameObject go)
	{
		Transform t = go.transform;
		string text = string.Format("{0}: {1}, position {2}, rotation {3}", go.name, go.activeInHierarchy ? "active" : "inactive", t.position, t.eulerAngles);
		Rigidbody body = go.GetComponent<Rigidbody>();
		UISlider slider = go.GetComponent<UISlider>();
		if (slider != null) text += string.Format(CultureInfo.InvariantCulture, ", value {0:F2}", slider.value);
		return body == null ? text : text + string.Format(", velocity {0}, angular velocity {1}", body.velocity, body.angularVelocity);
	}

	/// <summary>Each active screen under UI, with the texts of its visible labels.</summary>
	public static string Screens()
	{
		StringBuilder text = new StringBuilder();
		Transform ui = Scene.Make("UI").transform;
		for (int i = 0; i < ui.childCount; i++)
		{
			Transform screen = ui.GetChild(i);
			if (!screen.gameObject.activeInHierarchy) continue;
			List<string> labels = new List<string>();
			foreach (Component c in screen.GetComponentsInChildren(typeof(UILabel)))
			{
				UITexture image = c.GetComponent<UITexture>();
				if (((UILabel)c).enabled && (image == null || image.enabled) && ((UILabel)c).text != "") labels.Add(c.name + "=" + ((UILabel)c).text);
			}
			text.AppendLine("[" + screen.name + "] " + string.Join(" | ", labels));
		}
		return text.ToString().TrimEnd();
	}
}
