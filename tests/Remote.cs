using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>A Player run in its own process, driven through its commands like a person at the console.</summary>
public class Remote : IDisposable
{
	readonly Process process;

	public Remote(string server)
	{
		string dll = Path.Combine(AppContext.BaseDirectory.Replace(Path.Combine("tests", "bin"), Path.Combine("Player", "bin")), "Player.dll");
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + dll + "\"") { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.Environment["BUBULLE_PREFS"] = Path.Combine(Path.GetTempPath(), "bubulle-remote-" + Guid.NewGuid() + ".txt");
		start.Environment["BUBULLE_SERVER"] = server;
		process = Process.Start(start);
		process.StandardOutput.ReadLine();
	}

	/// <summary>Runs the commands, then show; what they all printed.</summary>
	public List<string> Do(params string[] commands)
	{
		foreach (string c in commands.Append("show")) process.StandardInput.WriteLine(c);
		List<string> lines = new List<string>();
		string line;
		while ((line = process.StandardOutput.ReadLine()) != null)
		{
			lines.Add(line);
			if (line.StartsWith("Tir:")) break;
		}
		return lines;
	}

	/// <summary>A value that show prints: a number, or a list of numbers in brackets.</summary>
	public static int[] Values(List<string> shown, string key)
	{
		Match m = Regex.Match(string.Join("\n", shown.Where(l => l.StartsWith("Bmenu:") || l.StartsWith("Tir:"))), "\\b" + key + "=\\[?([-\\d.,]+)");
		return m.Groups[1].Value.Split(',').Select(v => (int)double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
	}

	public int Value(string key)
	{
		return Values(Do(), key)[0];
	}

	/// <summary>The colour of each field bubble that a shot can reach, asked by aiming at each.</summary>
	Dictionary<int, int> Colours()
	{
		foreach (int n in Enumerable.Range(0, 192)) process.StandardInput.WriteLine("aim Bulle" + n);
		Dictionary<int, int> seen = new Dictionary<int, int>();
		foreach (int n in Enumerable.Range(0, 192))
		{
			Match m = Regex.Match(process.StandardOutput.ReadLine(), "^sight on Bulle(\\d+) Bulle(\\d)$");
			if (m.Success) seen[int.Parse(m.Groups[1].Value)] = int.Parse(m.Groups[2].Value);
		}
		return seen;
	}

	/// <summary>How many bubbles a shot at the target would chain, by the field's grid: 12 x 8 on two layers.</summary>
	static int Chain(int target, int colour, Dictionary<int, int> seen)
	{
		List<int> reached = new List<int> { target };
		for (int i = 0; i < reached.Count; i++)
		{
			int n = reached[i];
			foreach (int o in seen.Keys.Where(o => seen[o] == colour && !reached.Contains(o)))
				if (Math.Abs(o % 12 - n % 12) + Math.Abs(o / 12 % 8 - n / 12 % 8) + Math.Abs(o / 96 - n / 96) == 1) reached.Add(o);
		}
		return reached.Count;
	}

	/// <summary>One shot where it chains the most bubbles of the shot's colour; false when none can be shot now.</summary>
	public bool ShootBestChain()
	{
		List<string> shown = Do();
		int coul = Values(shown, "Coul")[0];
		if (Values(shown, "exploz")[0] != 0 || coul < 0) return false;
		Dictionary<int, int> seen = Colours();
		int[] targets = seen.Keys.Where(n => seen[n] != coul).OrderByDescending(n => Chain(n, coul, seen)).ToArray();
		if (targets.Length == 0) return false;
		Do("aim Bulle" + targets[0], "fire");
		return true;
	}

	public void Dispose()
	{
		process.StandardInput.WriteLine("quit");
		if (!process.WaitForExit(5000)) process.Kill();
	}
}
