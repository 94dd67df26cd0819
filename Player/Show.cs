/*
 * Builds a plain-text snapshot of what the player would see in the current scene. Active keeps the
 * engine's scene objects that pass Shown. Screen walks them and writes one line each for the open
 * panels, clickable buttons, texts, input fields, toggles and sliders, digit groups, lit lights
 * and padlocks. It then adds the Bmenu and Tir fields named in the key lists, read by reflection,
 * and a count of bubbles.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the player would see: the open panels and the buttons, the texts, the readings of the
/// digits, the lit lights, and the key values of the game's shared state.
/// </summary>
public static class Show
{
	/// <summary>
	/// Each name must be a public static field of Bmenu. GetField returns null for an unknown name,
	/// and the GetValue call in Value then throws, so renaming a field here or in Bmenu breaks
	/// Screen.
	/// </summary>
	static readonly string[] BmenuKeys = { "TestSc", "ModeJ", "AnimF", "Niv", "ScenCoul", "EmiT", "Fin", "WinLose", "Score", "Crono", "MaxCrono",
		"ScorGame", "Pret", "TabQuit", "TabVol", "TabManual", "TabManuelMode", "TabManuelLangue", "TabLoad", "TabSave", "TabHScor", "TabBuy",
		"Verouil", "VolZic", "VolFX", "NamPart", "NamePart", "TpsBonus", "TropBill", "AlarmTropBill", "pseudo", "VerifPass", "BestScore",
		"connecterreur", "LimitDuel", "Connect", "TabMatchMaker", "RePlay", "NameAdv", "NbBille", "NbBilleAdv" };
	/// <summary>
	/// These must be public fields of Tir, with the same rule as the Bmenu list.
	/// </summary>
	static readonly string[] TirKeys = { "Coul", "NbCoul", "exploz", "Multi", "NumPart", "EtatPlayer", "EtatAdv" };

	/// <summary>Whether the player sees the object: active, and not flattened to nothing by a scale of 0
	/// (its own or a parent's).</summary>
	public static bool Shown(GameObject o)
	{
		// lossyScale includes every parent's scale, so a parent scaled to 0 on x or y hides its
		// children. Z is not checked.
		return o.activeInHierarchy && o.transform.lossyScale.x != 0 && o.transform.lossyScale.y != 0;
	}

	public static IEnumerable<GameObject> Active
	{
		get { return Engine.SceneObjects.Where(Shown); }
	}

	static string Value(Type type, string name)
	{
		// GetValue(null) works only because every listed field is static.
		object v = type.GetField(name).GetValue(null);
		// Strings are quoted, so an empty one shows as "" rather than nothing. Other values use
		// the invariant culture, so decimals always print with a dot.
		return v is string ? "\"" + v + "\"" : Convert.ToString(v, CultureInfo.InvariantCulture);
	}

	/// <summary>The number that a group of digits shows: each place's texture strip moves 0.1 a digit.</summary>
	public static long Reading(int system)
	{
		long total = 0;
		// Only digits on shown objects with the asked System count. When there are none, the
		// reading is 0.
		foreach (BScore d in Active.Select(o => o.GetComponent<BScore>()).Where(d => d != null && d.System == system))
		{
			// An offset of 0.3 gives digit 3, and 1.2 gives 12.
			long digit = (long)Math.Round(d.GetComponent<Renderer>().material.mainTextureOffset.x * 10);
			// The double modulo wraps 12 to 2 and -1 to 9. The digit is then scaled by that
			// object's val, so with val 10 a digit 3 adds 30.
			total += (((digit % 10) + 10) % 10) * d.val;
		}
		return total;
	}

	public static string Screen()
	{
		StringBuilder s = new StringBuilder();
		// The time prints with two decimals, and "paused" is added only when the time scale is
		// exactly 0.
		s.AppendLine("scene " + Engine.SceneName + "  time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + (Time.timeScale == 0 ? "  paused" : string.Empty));
		// A panel whose content its closing clip has shut is shut.
		s.AppendLine("panels: " + string.Join(" ", Active.Where(o => o.name.StartsWith("Panneau") && o.transform.parent == null
			&& (o.transform.childCount == 0 || Enumerable.Range(0, o.transform.childCount).Any(i => Shown(o.transform.GetChild(i).gameObject)))).Select(o => o.name)));
		// Tagged objects without a Collider, or with a disabled one, are left out because they
		// cannot be clicked.
		s.AppendLine("buttons: " + string.Join(" ", Active.Where(o => (o.tag == "Bouton" || o.tag == "Recepteur") && o.GetComponent<Collider>() != null && o.GetComponent<Collider>().enabled).Select(o => o.name)));
		// Newlines become "|" so that each section of the report stays on one line.
		s.AppendLine("texts: " + string.Join(" ", Active.Select(o => o.GetComponent<Text>()).Where(t => t != null && t.enabled && t.text != string.Empty)
			.Select(t => t.name + "=\"" + t.text.Replace("\n", "|") + "\"")));
		s.AppendLine("fields: " + string.Join(" ", Active.Select(o => o.GetComponent<InputField>()).Where(f => f != null && f.text != string.Empty).Select(f => f.name + "=\"" + f.text + "\"")));
		s.AppendLine("controls: " + string.Join(" ", Active.Select(o => o.GetComponent<Toggle>()).Where(t => t != null).Select(t => t.name + "=" + (t.isOn ? "on" : "off"))
			.Concat(Active.Select(o => o.GetComponent<Slider>()).Where(v => v != null).Select(v => v.name + "=" + v.value.ToString(CultureInfo.InvariantCulture)))));
		string[] groups = { "score", "timer", "multiplier", "total" };
		// Only Systems 0 to 3 have names, and a group is listed only while at least one of its
		// digits is shown.
		s.AppendLine("digits: " + string.Join(" ", Enumerable.Range(0, 4).Where(g => Active.Any(o => o.GetComponent<BScore>() != null && o.GetComponent<BScore>().System == g))
			.Select(g => groups[g] + "=" + Reading(g))));
		// A light counts as lit only while its Renderer is enabled.
		s.AppendLine("lights: " + string.Join(" ", Active.Where(o => (o.GetComponent<VoyantB>() != null || o.GetComponent<VoyantC>() != null) && o.GetComponent<Renderer>().enabled).Select(o => o.name)));
		// Each shown BCadena adds its CadenaA and CadenaB objects, each listed only if it is shown
		// itself.
		s.AppendLine("padlocks: " + string.Join(" ", Active.Select(o => o.GetComponent<BCadena>()).Where(c => c != null)
			.SelectMany(c => new[] { c.CadenaA, c.CadenaB }).Where(Shown).Select(o => o.name)));
		s.AppendLine("Bmenu: " + string.Join(" ", BmenuKeys.Select(k => k + "=" + Value(typeof(Bmenu), k))));
		// The array fields are joined with commas inside brackets, since Value would only print
		// their type name.
		s.Append("Tir: " + string.Join(" ", TirKeys.Select(k => k + "=" + Value(typeof(Tir), k))) + " NbBul=[" + string.Join(",", Tir.NbBul) + "] NbBulAdv=[" + string.Join(",", Tir.NbBulAdv) + "] OkCalibrage=" + Cam.OkCalibrage
			+ " bubbles=" + Active.Count(o => o.tag.StartsWith("Bulle")));
		// The last section uses Append, so the report has no trailing newline.
		return s.ToString();
	}
}
