using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A fresh run of the Player in this process: the game's statics as at a program start, its own
/// saved preferences file, the commands of the Player.
/// </summary>
public class Play
{
	/// <summary>The game's statics as the program starts, taken before any test runs.</summary>
	static Dictionary<FieldInfo, object> Start;

	[ModuleInitializer]
	internal static void TakeStart()
	{
		Start = typeof(Bmenu).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => Copy(f.GetValue(null)));
	}

	static object Copy(object v)
	{
		Array a = v as Array;
		if (a == null) return v;
		Array c = (Array)a.Clone();
		for (int i = 0; i < c.Length; i++) c.SetValue(Copy(c.GetValue(i)), i);
		return c;
	}

	public static int Seed = 7;
	public readonly Program Player = new Program();
	public readonly string Prefs;
	readonly int Errors;

	/// <summary>What the run printed on its error output: the scripts' errors.</summary>
	public readonly StringWriter ErrorText = new StringWriter();

	/// <summary>The script errors caught since this run started.</summary>
	public int NewErrors
	{
		get { return Engine.Errors - Errors; }
	}

	public Play(string prefs = null)
	{
		foreach (var f in Start) f.Key.SetValue(null, Copy(f.Value));
		Errors = Engine.Errors;
		Console.SetError(ErrorText);
		Prefs = prefs ?? Path.Combine(Path.GetTempPath(), "bubulle-test-" + Guid.NewGuid() + ".txt");
		Environment.SetEnvironmentVariable("BUBULLE_PREFS", Prefs);
		typeof(PlayerPrefs).GetField("values", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Engine.QuitRequested = false;
		UnityEngine.Random.InitState(Seed);
		Time.timeScale = 1;
		AudioListener.pause = false;
		Program.Register();
		Player.Start();
	}

	/// <summary>Runs the commands; what they printed, joined.</summary>
	public string Do(params string[] commands)
	{
		return string.Join("\n", commands.Select(Player.Run));
	}

	public static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	/// <summary>The menu with its buttons, once the intro is over.</summary>
	public static Play Menu(string prefs = null)
	{
		Play p = new Play(prefs);
		p.Do("wait 18");
		return p;
	}

	/// <summary>From the menu, a round of the mode (1 solo, 2 timed) up to its calibration.</summary>
	public static Play Round(int mode, string prefs = null)
	{
		Play p = Menu(prefs);
		for (int m = 1; m < mode; m++) p.Do("aim BtMode", "fire");
		p.Do("aim BtJouer", "fire", "wait 11");
		return p;
	}

	/// <summary>The bubbles a shot from the camera reaches first, with their colour.</summary>
	public static (GameObject bubble, int colour)[] InSight()
	{
		return Engine.SceneObjects.Where(o => o.activeInHierarchy && o.tag.StartsWith("Bulle") && o.tag.Length == 6 && o.tag[5] < '7').Select(o =>
		{
			RaycastHit hit;
			bool seen = Physics.Raycast(Vector3.zero, o.transform.position, out hit) && hit.collider.gameObject == o;
			return (seen ? o : null, o.tag[5] - '0');
		}).Where(b => b.Item1 != null).ToArray();
	}

	/// <summary>Shoots the object from the camera and lets the shot play out.</summary>
	public void Shoot(GameObject target, float wait = 0.6f)
	{
		Find("Viz").transform.position = target.transform.position;
		Do("fire", "wait " + wait.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}

	/// <summary>How many bubbles a shot at the target would chain: the target, recoloured to the
	/// shot's colour, and the bubbles of that colour that touch it, step by step.</summary>
	public static int Chain(GameObject target, int colour)
	{
		GameObject[] same = Engine.SceneObjects.Where(o => o.activeInHierarchy && o.tag == "Bulle" + colour && o != target).ToArray();
		var reached = new System.Collections.Generic.List<GameObject> { target };
		for (int i = 0; i < reached.Count; i++)
			reached.AddRange(same.Where(o => !reached.Contains(o) && Vector3.Distance(o.transform.position, reached[i].transform.position) < 1.1f));
		return reached.Count;
	}

	/// <summary>Plays the round until one colour is left, with the Player's commands alone: a shot
	/// bursts a chain where it can; the most common colour takes a ball, of the field or out of the
	/// emitter, from the rarest; another takes one of a third colour; with two colours left, bonus
	/// ball 7 bursts every ball of the shot's colour. How many shots took an emitted ball.</summary>
	public int ClearToOneColour()
	{
		int emitted = 0;
		for (int shots = 0; shots < 400; shots++)
		{
			List<string> shown = Do("show").Split('\n').ToList();
			int coul = Remote.Values(shown, "Coul")[0], nbCoul = Remote.Values(shown, "NbCoul")[0];
			int[] nbBul = Remote.Values(shown, "NbBul");
			if (nbCoul <= 1) break;
			string target = null;
			if (Remote.Values(shown, "exploz")[0] == 0 && coul >= 0)
			{
				Dictionary<string, int> seen = Sight.Colours(aims => aims.Select(Player.Run).ToArray(), true);
				int major = Enumerable.Range(0, 7).OrderByDescending(c => nbBul[c]).First();
				string[] other = seen.Keys.Where(t => seen[t] != coul && seen[t] < 7).OrderBy(t => nbBul[seen[t]]).ToArray();
				Dictionary<string, int> chains = other.ToDictionary(t => t, t => Sight.Chain(t, coul, seen));
				target = other.OrderByDescending(t => chains[t]).FirstOrDefault(t => chains[t] >= 4)
					?? (nbCoul == 2 ? seen.Keys.FirstOrDefault(t => seen[t] == 7) : null)
					?? other.FirstOrDefault(t => coul == major || seen[t] != major);
			}
			if (target == null)
			{
				Do("wait 1");
				continue;
			}
			if (target.StartsWith("Bille")) emitted++;
			Do("aim " + target, "fire", "wait 0.6");
		}
		return emitted;
	}
}
