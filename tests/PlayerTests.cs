/*
 * Single-process checks of the menu and the start of a round, run through Play: the intro's
 * timing, the difficulty and mode buttons cycling, the options panel, the manual's pages, the
 * first solo round's placement and calibration, and the store's buy panel.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
	[Fact]
	public void TheIntroEndsInTheMenuWithItsButtons()
	{
		Play p = new Play();
		// At 10 s the intro is still running and the buttons are absent; by 18 s AnimF is 3, the
		// six buttons exist and the logo is gone.
		p.Do("wait 10");
		Assert.Null(Play.Find("BtJouer"));
		p.Do("wait 8");
		Assert.Equal(3, Bmenu.AnimF);
		foreach (string b in new[] { "BtJouer", "BtDifficulte", "BtMode", "BtOptions", "BtManuel", "BtScores" }) Assert.NotNull(Play.Find(b));
		Assert.Null(Play.Find("Logo2"));
		Assert.Equal(0, p.NewErrors);
	}

	[Fact]
	public void DifficultyAndModeCycleWhenShot()
	{
		Play p = Play.Menu();
		// The shooter stands off the centre, as a player may.
		Play.Find("Camera").transform.position = new Vector3(1, -1, 0);
		// Each fire moves the difficulty to the next set of emitter timing, speed and bonus
		// interval; three fires come back to where the menu started.
		p.Do("aim BtDifficulte", "fire");
		Assert.Equal((4, 1f, 101), (Bmenu.EmiT, Bmenu.VitNiv, Bmenu.EmiBonus));
		p.Do("fire");
		Assert.Equal((0, 1.4f, 60), (Bmenu.EmiT, Bmenu.VitNiv, Bmenu.EmiBonus));
		p.Do("fire");
		Assert.Equal((2, 1.2f, 80), (Bmenu.EmiT, Bmenu.VitNiv, Bmenu.EmiBonus));
		// Mode 2 shows the ModePsyko text and hides ModeSolo; two more fires wrap to 1, so there
		// are three modes.
		p.Do("aim BtMode", "fire");
		Assert.Equal(2, Bmenu.ModeJ);
		Assert.True(Play.Find("ModePsyko").GetComponent<Text>().enabled);
		Assert.False(Play.Find("ModeSolo").GetComponent<Text>().enabled);
		p.Do("fire", "fire");
		Assert.Equal(1, Bmenu.ModeJ);
	}

	[Fact]
	public void OptionsPanelSetsTheVolumesAndMutes()
	{
		Play p = Play.Menu();
		p.Do("aim BtOptions", "fire", "wait 1");
		Assert.NotNull(Play.Find("PanneauOptions"));
		// Sliders take mixer values in decibels; Muet pauses the AudioListener.
		p.Do("slide VolMusique -12", "slide VolEffets -3", "click Muet MuteSon");
		Assert.Equal((-12, -3), (Bmenu.VolZic, Bmenu.VolFX));
		Assert.True(AudioListener.pause);
		// Firing again closes the options panel.
		p.Do("fire", "wait 1");
		Assert.Null(Play.Find("PanneauOptions"));
	}

	[Fact]
	public void ManualShowsThePageOfTheChosenModeAndLanguage()
	{
		Play p = Play.Menu();
		p.Do("aim BtManuel", "fire", "wait 0.1");
		// A page is shown with an x scale of 1 and hidden with 0; page names join the mode and
		// language numbers.
		Assert.Equal(1f, Play.Find("Page50_0").transform.localScale.x);
		p.Do("click Mode52 BTManelMode", "click Langue1 BTManelLangue");
		Assert.Equal((52, 1), (Bmenu.TabManuelMode, Bmenu.TabManuelLangue));
		Assert.Equal(1f, Play.Find("Page52_1").transform.localScale.x);
		Assert.Equal(0f, Play.Find("Page50_0").transform.localScale.x);
	}

	[Fact]
	public void PlayAtLevelZeroLoadsTheSoloRoundWhereCalibrationAndPlacementHappen()
	{
		Play p = Play.Menu();
		Assert.EndsWith("scene Bubulle", p.Do("aim BtJouer", "fire", "wait 4"));
		// Level zero's solo round has TestSc 0 and is not yet calibrated right after loading.
		Assert.Equal(0, Bmenu.TestSc);
		Assert.Equal(0, Cam.OkCalibrage);
		Assert.Equal(Tir.NumPart + 1, Tir.NbBul.Sum());
		// The placed bubbles carry tags Bulle0 to Bulle6, and together they number NumPart plus
		// one, as NbBul says.
		Assert.Equal(Tir.NumPart + 1, GameObject.FindGameObjectsWithTag("Bulle0").Length + Enumerable.Range(1, 6).Sum(c => GameObject.FindGameObjectsWithTag("Bulle" + c).Length));
		p.Do("wait 6.5");
		// After 6.5 s more the calibration is done and gravity points along z, toward the field.
		Assert.Equal(1, Cam.OkCalibrage);
		Assert.Equal(new Vector3(0, 0, 8.8f), Physics.gravity);
	}

	[Fact]
	public void TheStoreAnswersUnpaidAndEveryPadlockStays()
	{
		Play p = Play.Menu();
		// The buy panel stays shut, out of reach, until BtAchat opens it.
		Assert.StartsWith("error:", p.Do("click Magasin Purchase"));
		// The second line of show lists the open panels.
		Assert.DoesNotContain("PanneauAchat", p.Do("show").Split('\n')[1]);
		p.Do("aim BtAchat", "fire", "wait 1", "click Magasin Purchase", "wait 1");
		Assert.Equal("Error", Play.Find("TexteAchat").GetComponent<Text>().text);
		// An unpaid store leaves Verouil 0, and both the padlock and the buy button stay.
		Assert.Equal(0, Bmenu.Verouil);
		Assert.NotNull(Play.Find("Cadenas"));
		Assert.NotNull(Play.Find("BtAchat"));
	}
}
