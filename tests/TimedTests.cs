/*
 * Drives timed rounds through Play's text commands and checks the shared Bmenu statics: the time
 * readout, pausing by firing at Recepteur, sector alarms, a loss once a bubble reaches
 * Debordement, and a win at MaxCrono.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TimedTests
{
	[Fact]
	public void ATimedRoundCountsUpPausesRaisesSectorAlarmsAndIsLostByOverflow()
	{
		Play p = Play.Round(2);
		Bmenu.ScorGame = 500;
		Assert.Equal("BubulleCrono", Engine.SceneName);
		Assert.Equal((2, 300), (Bmenu.TestSc, Bmenu.MaxCrono));
		p.Do("wait 2");
		// The readout shows time left, MaxCrono minus Crono: Crono 2 of 300 reads 298.
		Assert.Equal(Bmenu.MaxCrono - Bmenu.Crono, Show.Reading(1));

		p.Do("aim Recepteur", "fire");
		int crono = Bmenu.Crono;
		p.Do("wait 3");
		// While paused, timeScale is 0, so Crono holds through the wait.
		Assert.Equal((0f, crono), (Time.timeScale, Bmenu.Crono));
		p.Do("fire", "wait 3");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Bmenu.Crono > crono);

		// The bubbles pile up toward the ring; the turning warning zone meets them.
		while (Bmenu.AlarmTropBill == 0 && Bmenu.Crono < 250) p.Do("wait 1");
		int sector = System.Array.FindIndex(Tir.VoyColli, v => v >= 1);
		Assert.True(sector >= 0);
		Assert.True(Bmenu.AlarmTps > Time.fixedTime);

		// A bubble moved onto Debordement loses the round, and ScorGame keeps its 500.
		GameObject bubble = GameObject.FindGameObjectsWithTag("Bulle" + Tir.Coul).First();
		bubble.transform.position = Play.Find("Debordement").transform.position;
		p.Do("wait 0.1");
		Assert.Equal((1, -1), (Bmenu.TropBill, Bmenu.WinLose));
		Assert.EndsWith("scene MenuX", p.Do("wait 7"));
		Assert.Equal((1, 0, 500), (Bmenu.TestSc, Bmenu.Niv, Bmenu.ScorGame));
		Assert.True(p.NewErrors == 0, p.ErrorText.ToString());
	}

	[Fact]
	public void ReachingMaxCronoWinsTheTimedRoundAndOpensTheNextLevel()
	{
		Play p = Play.Round(2);
		// Two seconds short of MaxCrono, a 2.1-second wait crosses it.
		Bmenu.Crono = Bmenu.MaxCrono - 2;
		p.Do("wait 2.1");
		Assert.Equal((1, 1), (Bmenu.Fin, Bmenu.WinLose));
		Assert.EndsWith("scene MenuX", p.Do("wait 9"));
		Assert.Equal(1, Bmenu.Niv);
		Assert.Equal(Bmenu.Score, Bmenu.ScorGame);
	}
}
