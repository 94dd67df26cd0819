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

	public readonly Program Player = new Program();
	public readonly string Prefs;
	readonly int Errors;

	/// <summary>The script errors caught since this run started.</summary>
	public int NewErrors
	{
		get { return Engine.Errors - Errors; }
	}

	public Play(string prefs = null)
	{
		foreach (var f in Start) f.Key.SetValue(null, Copy(f.Value));
		Errors = Engine.Errors;
		Prefs = prefs ?? Path.Combine(Path.GetTempPath(), "bubulle-test-" + Guid.NewGuid() + ".txt");
		Environment.SetEnvironmentVariable("BUBULLE_PREFS", Prefs);
		typeof(PlayerPrefs).GetField("values", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Engine.QuitRequested = false;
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
}
