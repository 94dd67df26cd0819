using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>What a person at the Player's console can learn with aim alone: the colour of each ball
/// that a shot reaches, and how many bubbles a shot would chain.</summary>
public static class Sight
{
	/// <summary>The colour of each ball that a shot can reach, by the aim that reaches it: the field's
	/// bubbles by name, and with emitted, the emitter's balls as NAME K (bonus balls 7 and 8 too).
	/// The aims run as a batch.</summary>
	public static Dictionary<string, int> Colours(Func<string[], string[]> aims, bool emitted)
	{
		List<string> targets = Enumerable.Range(0, 192).Select(n => "Bulle" + n).ToList();
		if (emitted)
		{
			string[] balls = Enumerable.Range(0, 9).Select(c => "Bille" + c + "(Clone)").ToArray();
			string[] counts = aims(balls.Select(b => "aim " + b + " 1000").ToArray());
			for (int c = 0; c < balls.Length; c++)
			{
				Match m = Regex.Match(counts[c], "^error: (\\d+) objects named");
				int n = m.Success ? int.Parse(m.Groups[1].Value) : 0;
				targets.AddRange(Enumerable.Range(1, n).Select(k => balls[c] + " " + k));
			}
		}
		string[] answers = aims(targets.Select(t => "aim " + t).ToArray());
		Dictionary<string, int> seen = new Dictionary<string, int>();
		for (int i = 0; i < targets.Count; i++)
		{
			Match m = Regex.Match(answers[i], "^sight on (\\S+)( \\d+)? Bulle(\\d) at ");
			string hit = m.Groups[1].Value + (m.Groups[2].Success ? m.Groups[2].Value : targets[i].StartsWith("Bille") ? " 1" : string.Empty);
			if (m.Success && hit == targets[i]) seen[targets[i]] = m.Groups[3].Value[0] - '0';
		}
		return seen;
	}

	/// <summary>How many bubbles a shot at the target would chain, by the field's grid (12 x 8 on two
	/// layers); a ball out of the emitter counts for itself.</summary>
	public static int Chain(string target, int colour, Dictionary<string, int> seen)
	{
		if (!target.StartsWith("Bulle")) return 1;
		int[] field = seen.Keys.Where(t => t.StartsWith("Bulle") && seen[t] == colour).Select(t => int.Parse(t.Substring(5))).ToArray();
		List<int> reached = new List<int> { int.Parse(target.Substring(5)) };
		for (int i = 0; i < reached.Count; i++)
		{
			int n = reached[i];
			foreach (int o in field.Where(o => !reached.Contains(o)))
				if (Math.Abs(o % 12 - n % 12) + Math.Abs(o / 12 % 8 - n / 12 % 8) + Math.Abs(o / 96 - n / 96) == 1) reached.Add(o);
		}
		return reached.Count;
	}
}
