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

	/// <summary>The aims, written at once, and what each answered.</summary>
	string[] Aims(string[] aims)
	{
		foreach (string a in aims) process.StandardInput.WriteLine(a);
		return aims.Select(a => process.StandardOutput.ReadLine()).ToArray();
	}

	/// <summary>One shot where it chains the most bubbles of the shot's colour; false when none can be shot now.</summary>
	public bool ShootBestChain()
	{
		List<string> shown = Do();
		int coul = Values(shown, "Coul")[0];
		if (Values(shown, "exploz")[0] != 0 || coul < 0) return false;
		Dictionary<string, int> seen = Sight.Colours(Aims, false);
		string[] targets = seen.Keys.Where(t => seen[t] != coul && seen[t] < 7).OrderByDescending(t => Sight.Chain(t, coul, seen)).ToArray();
		if (targets.Length == 0) return false;
		Do("aim " + targets[0], "fire");
		return true;
	}

	public void Dispose()
	{
		process.StandardInput.WriteLine("quit");
		if (!process.WaitForExit(5000)) process.Kill();
	}
}
