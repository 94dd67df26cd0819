/*
 * Saves a won solo part in a slot, then loads it in a new run that reads the same preferences
 * file. Won is the shared start for other tests too: it plays a solo round with the Player's
 * commands until one colour is left, then ends it on the results screen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;

public class PartTests
{
	readonly ITestOutputHelper output;

	public PartTests(ITestOutputHelper output)
	{
		this.output = output;
	}

	/// <summary>A won solo round at level 0, up to its results screen with the buttons shown.</summary>
	public static Play Won(string prefs = null)
	{
		// Solo mode up to calibration; ClearToOneColour plays until one colour remains, and the
		// shot at Recepteur ends the round.
		Play p = Play.Round(1, prefs);
		p.ClearToOneColour();
		p.Do("wait 2", "aim Recepteur", "fire", "wait 4");
		return p;
	}

	[Fact]
	public void APartSavedInASlotComesBackAfterARestart()
	{
		Play p = Won();
		p.Do("wait 10");
		int total = Bmenu.ScorGame;
		// Entries of TabNiv[0] are indexed from 1, so the won colour is CoulFin plus one.
		int won = Bmenu.CoulFin + 1;
		// What the commands printed goes to the test log, to help read a failure.
		output.WriteLine(p.Do("aim BtSauver", "fire", "wait 1", "click Sauve1 BtSaveKb", "type MaPartie", "type enregistrement", "wait 0.1"));
		Assert.Equal((1, "MaPartie"), (Bmenu.NamPart, Bmenu.NamePart));
		p.Do("aim BtSauver", "fire", "wait 1");
		// Opening the save panel again leaves SavPart at 0.
		Assert.Equal(0, Bmenu.SavPart);

		// The new run resets every static, so the score stays 0 until the slot is loaded.
		Play q = Play.Menu(p.Prefs);
		Assert.Equal(0, Bmenu.ScorGame);
		output.WriteLine(q.Do("aim BtCharger", "fire", "wait 1", "show"));
		Assert.Equal("MaPartie", Play.Find("Nom1").GetComponent<Text>().text);
		output.WriteLine(q.Do("click Partie1 BtPanoLoad", "wait 4", "show"));
		Assert.Equal(total, Bmenu.ScorGame);
		Assert.True(Bmenu.TabNiv[0][won][0] >= 1);
		Assert.Equal(1, Tir.NumPartNiv1);
		Assert.True(p.NewErrors == 0, p.ErrorText.ToString() + q.ErrorText);
	}
}
