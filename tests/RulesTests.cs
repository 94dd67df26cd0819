/*
 * Rules of the round read straight from Bmenu's statics: how the score, timer and duel counts are
 * split into display digits, how the timer and bonus clocks run once calibration is done, and how
 * Gagne marks won colours and opens the next level or scenario.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RulesTests
{
	[Fact]
	public void RoundDigitsAreEachPlaceTimesTenAndTimerDigitsTheValuePerPlace()
	{
		Play p = Play.Round(1);
		Bmenu.Score = 1234567;
		p.Do("wait 0.02");
		// Each score digit is its place's value times ten: 1234567 gives units 7 → 70 and millions
		// 1 → 10.
		Assert.Equal(new[] { 70, 60, 50, 40, 30, 20, 10 }, new[] { Bmenu.ScorUni, Bmenu.ScorDix, Bmenu.ScorCent, Bmenu.ScorMille, Bmenu.ScorDixMil, Bmenu.ScorCentMil, Bmenu.ScorMilMil });
		// The timer digits hold the whole value cut at each place: a Crono of 197 gives 197, 19
		// and 1.
		Assert.Equal((Bmenu.Crono, Bmenu.Crono / 10, Bmenu.Crono / 100), (Bmenu.CronoUni, Bmenu.CronoDix, Bmenu.CronoCent));
		p.Do("wait 2");
		Assert.Equal(1234567, Show.Reading(0));

		// In the duel the score digits show the balls left, the timer's the opponent's.
		Bmenu.TestSc = 3;
		// In the duel the timer digits show the opponent's ball count: 123 gives 123, 12 and 1.
		Bmenu.NbBilleAdv = 123;
		p.Do("wait 0.02");
		Assert.Equal(Tir.NbBul.Sum(), Bmenu.NbBille);
		Assert.Equal((Bmenu.NbBille, Bmenu.NbBille / 10, Bmenu.NbBille / 100), (Bmenu.ScorUni, Bmenu.ScorDix, Bmenu.ScorCent));
		Assert.Equal((123, 12, 1), (Bmenu.CronoUni, Bmenu.CronoDix, Bmenu.CronoCent));
	}

	[Fact]
	public void TheClocksRunFromCalibrationOneStepASecond()
	{
		Play p = Play.Menu();
		// Nine seconds after Play the round is not calibrated, so the timer still reads 200 and
		// the bonus clock 0.
		p.Do("aim BtJouer", "fire", "wait 4", "wait 5");
		Assert.Equal((0, 200, 0f), (Cam.OkCalibrage, Bmenu.Crono, Bmenu.TpsBonus));
		p.Do("wait 2", "wait 3");
		Assert.Equal(1, Cam.OkCalibrage);
		Assert.InRange(Bmenu.Crono, 196, 198);
		// The bonus clocks count up exactly as far as the timer has counted down.
		Assert.Equal(200 - Bmenu.Crono, Bmenu.TpsBonus);
		Assert.Equal(Bmenu.TpsBonus, Bmenu.TpsBonusB);
		Assert.InRange(Bmenu.TpsLose, 0.9f, 1f);

		// With no indicator lights left unlit, TpsLose goes below 0 but the round does not end.
		Bmenu.NbVoyantEtein = 0;
		p.Do("wait 1.5");
		Assert.True(Bmenu.TpsLose < 0);
		Assert.Equal(0, Bmenu.Fin);

		// An alarm count of 4 sets its end about 4 s ahead; when that time passes, both values
		// clear.
		Bmenu.AlarmTropBill = 4;
		p.Do("wait 0.1");
		Assert.InRange(Bmenu.AlarmTps - Time.fixedTime, 3.8f, 4f);
		p.Do("wait 4");
		Assert.Equal((0, 0f), (Bmenu.AlarmTropBill, Bmenu.AlarmTps));
	}

	[Fact]
	public void TheSeventhWonColourFinishesTheLevelAndOpensTheNext()
	{
		new Play();
		for (int c = 1; c <= 7; c++)
		{
			Assert.Equal(0, Bmenu.TabNiv[1][0][0]);
			// Each won colour at level 0 becomes 2, and level 1 opens (1) only with the seventh.
			Bmenu.Gagne(c);
			Assert.Equal(2, Bmenu.TabNiv[0][c][0]);
		}
		Assert.Equal(1, Bmenu.TabNiv[1][0][0]);

		Bmenu.Niv = 2;
		Bmenu.ScenCoul = 3;
		for (int c = 7; c >= 1; c--) Bmenu.Gagne(c);
		// At level 2 in scenario 3, all seven colours mark the scenario 3 and open scenario 3 of
		// level 3, not scenario 4.
		Assert.Equal((3, 1, 0), (Bmenu.TabNiv[2][3][0], Bmenu.TabNiv[3][3][0], Bmenu.TabNiv[3][4][0]));

		Bmenu.Niv = 3;
		for (int s = 1; s <= 7; s++)
		{
			Assert.Equal(0, Bmenu.TabNiv[3][0][0]);
			Bmenu.ScenCoul = s;
			// Level 3 marks its own first entry as 3 only after all seven scenarios are won in
			// full.
			for (int c = 1; c <= 7; c++) Bmenu.Gagne(c);
		}
		Assert.Equal(3, Bmenu.TabNiv[3][0][0]);
	}
}
