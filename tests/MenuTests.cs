/*
 * Menu flows run through Play in this process: the quit panel opened by escape, the two volume
 * sliders applied to the audio mixer and kept in the preferences file, and the two ways back from
 * a won round's results to a fresh part.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void EscapeOpensTheQuitPanelWhichClosesOrEndsTheProgram()
	{
		Play p = Play.Menu();
		p.Do("key escape", "wait 0.1");
		// TabQuit 1 means the quit panel is open.
		Assert.Equal(1, Bmenu.TabQuit);
		Assert.NotNull(Play.Find("PanneauQuitter"));
		p.Do("click QuitNon QuitNoBt", "wait 1");
		Assert.Equal(0, Bmenu.TabQuit);
		Assert.Null(Play.Find("PanneauQuitter"));
		p.Do("key escape", "wait 0.1", "click QuitOui QuitYesBt");
		// Confirming only asks the engine to quit; the test process keeps running.
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void TheVolumesAreSetOnTheMixerAndKeptAcrossRuns()
	{
		Play p = Play.Menu();
		p.Do("aim BtOptions", "fire", "wait 1", "slide VolMusique -12", "slide VolEffets -30", "wait 0.1");
		float music;
		Play.Find("Bmenu").GetComponent<Bmenu>().Mixeur.GetFloat("VolMusic", out music);
		Assert.Equal(-12f, music);
		// A new run on the same preferences file reads the volumes back into the statics and the
		// slider.
		Play q = Play.Menu(p.Prefs);
		Assert.Equal((-12, -30), (Bmenu.VolZic, Bmenu.VolFX));
		q.Do("aim BtOptions", "fire", "wait 1");
		Assert.Equal(-12f, Play.Find("VolMusique").GetComponent<UnityEngine.UI.Slider>().value);
	}

	[Fact]
	public void EscapeOnTheResultsGoesBackToTheMenuWhereANewPartStartsAfresh()
	{
		Play p = PartTests.Won();
		// Ten seconds let the results screen finish its score animation.
		p.Do("wait 10");
		Assert.True(Bmenu.ScorGame > 0);
		Assert.EndsWith("scene MenuX", p.Do("key escape", "wait 4"));
		// Escape returns to the menu with no scene (-1) and level 0.
		Assert.Equal((-1, 0), (Bmenu.TestSc, Bmenu.Niv));
		p.Do("wait 5", "aim BtNouvelle", "fire", "wait 4");
		Assert.Equal(0, Bmenu.ScorGame);
		// After New, the won colour's entry at level 0 is back to 0 and the intro-return flag is
		// set.
		Assert.Equal(0, Bmenu.TabNiv[0][Bmenu.CoulFin + 1][0]);
		Assert.Equal((0, 1), (Tir.NumPartNiv1, Bmenu.IntroRetour));
		Assert.True(p.NewErrors == 0, p.ErrorText.ToString());
	}

	[Fact]
	public void ANewPartFromTheResultsStartsAfreshInTheMainMenu()
	{
		Play p = PartTests.Won();
		p.Do("wait 10");
		Assert.True(Bmenu.ScorGame > 0);
		Assert.EndsWith("scene MenuX", p.Do("aim BtNouvelle", "fire", "wait 4"));
		Assert.Equal((-1, 0, 0), (Bmenu.TestSc, Bmenu.ScorGame, Bmenu.TabNiv[0][Bmenu.CoulFin + 1][0]));
		// Ten more seconds let the menu intro finish and show BtJouer.
		Assert.Contains("BtJouer", p.Do("wait 10", "show"));
	}
}
