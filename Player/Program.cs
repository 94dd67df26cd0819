using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: it plays the engine's part. It builds the scenes, steps the game in fixed steps of
/// game time and turns the commands read from standard input into the player's actions.
/// </summary>
public class Program
{
	int loads;

	public static void Register()
	{
		Engine.RegisterScene("MenuX", MenuX.Build);
		Engine.RegisterScene("Bubulle", Rounds.Build);
		Engine.RegisterScene("BubulleCrono", Rounds.Build);
		Engine.RegisterScene("BubulleDuel", Duel.Build);
	}

	public static int Main(string[] args)
	{
		Register();
		Program p = new Program();
		Console.WriteLine(p.Start());
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string answer = p.Run(line);
			if (answer.Length > 0) Console.WriteLine(answer);
			if (line.Trim() == "quit") break;
		}
		return 0;
	}

	public string Start()
	{
		Engine.LoadNow("MenuX");
		loads = Engine.Loads;
		return "scene MenuX";
	}

	/// <summary>Plays game time, frame by frame; stops early if the game quits.</summary>
	public void Wait(float seconds)
	{
		int frames = (int)Math.Round(seconds / Engine.FrameTime);
		for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Step();
	}

	/// <summary>The objects that the player sees under this name.</summary>
	static GameObject[] Seen(string name)
	{
		return Show.Active.Where(o => o.name == name).ToArray();
	}

	/// <summary>The k-th (from 1) of the objects that the player sees under this name.</summary>
	static GameObject Named(string name, int k = 1)
	{
		GameObject[] seen = Seen(name);
		if (seen.Length == 0) throw new ArgumentException("no object named " + name + " in sight");
		if (k < 1 || k > seen.Length) throw new ArgumentException(seen.Length + " objects named " + name);
		return seen[k - 1];
	}

	/// <summary>Runs one command and tells what it saw: what show prints, a scene that loaded, an error.</summary>
	public string Run(string line)
	{
		string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return string.Empty;
		try
		{
			switch (words[0])
			{
				case "wait":
					Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
					break;
				case "aim":
					return Aim(Named(words[1], words.Length > 2 ? int.Parse(words[2], CultureInfo.InvariantCulture) : 1));
				case "fire":
					Input.Fire();
					Engine.Step();
					break;
				case "click":
					Click(Named(words[1]), words[2]);
					Engine.Step();
					break;
				case "key":
					Input.PressKey(words[1]);
					Engine.Step();
					break;
				case "type":
					BKeyboard keyboard = Engine.SceneObjects.Select(o => o.GetComponent<BKeyboard>()).First(k => k != null);
					keyboard.TextKeyb.text = line.Trim().Length > 5 ? line.Trim().Substring(5) : string.Empty;
					Engine.Step();
					break;
				case "slide":
					Slider slider = Named(words[1]).GetComponent<Slider>();
					if (slider == null) throw new ArgumentException(words[1] + " is not a slider");
					slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
					Engine.Step();
					break;
				case "show":
					return Show.Screen();
				case "quit":
					return string.Empty;
				default:
					return "unknown command: " + words[0];
			}
		}
		catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException || e is InvalidOperationException)
		{
			return "error: " + e.Message;
		}
		if (Engine.Loads == loads) return string.Empty;
		loads = Engine.Loads;
		return "scene " + Engine.SceneName;
	}

	/// <summary>Points the sight at the object and tells what a shot would hit there, and where its centre lies.</summary>
	static string Aim(GameObject target)
	{
		GameObject viz = Named("Viz");
		viz.transform.position = target.transform.position;
		// From the shooter, as the game's shot goes.
		Vector3 from = Named("Camera").transform.position;
		RaycastHit hit;
		if (!Physics.Raycast(from, viz.transform.position - from, out hit)) return "sight on nothing";
		// Where several objects share the name, which of them it is.
		GameObject[] same = Seen(hit.collider.name);
		string which = same.Length > 1 ? " " + (Array.IndexOf(same, hit.collider.gameObject) + 1) : string.Empty;
		Vector3 at = hit.collider.transform.position;
		return "sight on " + hit.collider.name + which + " " + hit.collider.tag
			+ string.Format(CultureInfo.InvariantCulture, " at {0:0.00} {1:0.00} {2:0.00}", at.x, at.y, at.z);
	}

	/// <summary>A click on a UI element: a toggle changes first (one of a group turns on), a button
	/// runs its handlers, then the named method of the element's scripts runs.</summary>
	static void Click(GameObject go, string method)
	{
		Toggle toggle = go.GetComponent<Toggle>();
		if (toggle != null && toggle.group == null) toggle.isOn = !toggle.isOn;
		if (toggle != null && toggle.group != null)
		{
			foreach (Toggle t in Engine.SceneObjects.Select(o => o.GetComponent<Toggle>()).Where(t => t != null && t.group == toggle.group)) t.isOn = false;
			toggle.isOn = true;
		}
		Button button = go.GetComponent<Button>();
		if (button != null && !button.enabled) throw new ArgumentException(go.name + " is not active");
		if (method == "onClick" && button != null) button.onClick.Invoke();
		else if (!Engine.SendMessage(go, method)) throw new ArgumentException(go.name + " has no method " + method);
	}
}
