/*
 * Whole solo rounds through Play, checking the game statics and Show's digit readings. One round
 * is won with the Player's commands alone: its results, bonus and blinking colour light, the score
 * animation and the next round's start. The other bursts a chain, brings bonus bubbles 8 and 7 out
 * of the emitter, and is lost when the timer reaches 0.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests
{
	static bool Blinks(Play p, GameObject light)
	{
		// Samples the light thirty times at 0.1 s steps; only a light seen both on and off in
		// those 3 s counts as blinking.
		bool seenOn = false, seenOff = false;
		for (int i = 0; i < 30; i++)
		{
			p.Do("wait 0.1");
			seenOn |= light.GetComponent<Renderer>().enabled;
			seenOff |= !light.GetComponent<Renderer>().enabled;
		}
		return seenOn && seenOff;
	}

	[Fact]
	public void AWonSoloRoundEndsOnTheResultsWithItsBonusAndItsColourThenTheNextRound()
	{
		Play p = Play.Round(1);
		// Typed commands alone win it, the emitter's balls shot as well as the field's.
		Assert.True(p.ClearToOneColour() > 0);
		Assert.Equal(1, Tir.NbCoul);
		p.Do("wait 2");
		p.Do("aim Recepteur", "fire", "wait 1");
		// Fin 2 with WinLose 1 marks a won round.
		Assert.Equal((2, 1), (Bmenu.Fin, Bmenu.WinLose));
		int colour = Bmenu.CoulFin + 1;
		Assert.EndsWith("scene MenuX", p.Do("wait 3"));
		// The bonus is the score plus the time left times the multiplier, counted at least once: a
		// score of 500 with 120 s left and Multi 0 gives 500 + 120 = 620.
		int bonus = Bmenu.Score + Bmenu.Crono * Mathf.Max(Tir.Multi, 1);
		Assert.Equal((1, 1, 1), (Bmenu.TestSc, Bmenu.IntroRetour, Bmenu.Pret));
		Assert.Equal(bonus, Bmenu.ScorGame);
		Assert.True(Blinks(p, Play.Find("Voyant0_" + colour)));
		// The score digits roll to the bonus, then pour it into the game total.
		long rolled = 0;
		// Reads digit group 0 every 0.02 s until the animation reaches stage 2; the last reading
		// is where the roll stopped.
		while (Bmenu.AnimF != 2)
		{
			rolled = Show.Reading(0);
			p.Do("wait 0.02");
		}
		Assert.Equal(bonus, rolled);
		p.Do("wait 6");
		Assert.Equal(3, Bmenu.AnimF);
		// Once stage 3 is reached, digit group 3 shows the game total.
		Assert.Equal(bonus, Show.Reading(3));
		Assert.Equal(1, Bmenu.TabNiv[0][colour][0]);
		Assert.EndsWith("scene Bubulle", p.Do("aim BtJouer", "fire", "wait 4"));
		// The next round at this level places 22 as NumPart.
		Assert.Equal(22, Tir.NumPart);
		Assert.Equal(bonus, Bmenu.ScorGame);
		Assert.True(p.NewErrors == 0, p.ErrorText.ToString());
	}

	[Fact]
	public void ASoloRoundBurstsChainsScoresAndIsLostWhenTheTimeRunsOut()
	{
		Play p = Play.Menu();
		// Set before Play, so the round is built from this part number.
		Tir.NumPartNiv1 = 150;
		p.Do("aim BtJouer", "fire", "wait 11");
		int crono = Bmenu.Crono;
		// The timer starts at 200 on calibration, so after the 11 s wait it has dropped by one to
		// four.
		Assert.InRange(crono, 196, 199);

		// A shot recolours a bubble that touches three or more of the shot's colour: they burst.
		var shot = Play.InSight().Where(b => b.colour != Tir.Coul).OrderByDescending(b => Play.Chain(b.bubble, Tir.Coul)).First();
		// Until some bubble would chain four, any bubble of another colour is shot, which changes
		// the field and the shot colour.
		while (Play.Chain(shot.bubble, Tir.Coul) < 4)
		{
			p.Shoot(Play.InSight().First(b => b.colour != Tir.Coul).bubble, 1);
			shot = Play.InSight().Where(b => b.colour != Tir.Coul).OrderByDescending(b => Play.Chain(b.bubble, Tir.Coul)).First();
		}
		int chain = Play.Chain(shot.bubble, Tir.Coul), before = Tir.NbBul.Sum(), score = Bmenu.Score;
		p.Shoot(shot.bubble, 1);
		// The field loses exactly the chain's count.
		Assert.Equal(before - chain, Tir.NbBul.Sum());
		Assert.True(Bmenu.Score > score);
		Assert.True(Tir.Multi >= 1);
		p.Do("wait 3");
		Assert.Equal(Bmenu.Score, Show.Reading(0));
		Assert.Equal(Tir.MMultiUni, Show.Reading(2));

		// The bonus clocks bring bonus bubbles 8 and 7 out of the emitter, even after it once
		// found no colour to take.
		int[] counts = Tir.NbBul;
		// With every count zero the emitter finds no colour to take; the counts are restored right
		// after, and bonus emission must still work later.
		Tir.NbBul = new int[7];
		Play.Find("Emetteur").GetComponent<BulleEmett>().EmettBulle();
		Tir.NbBul = counts;
		while (Bmenu.TpsBonusB < Bmenu.EmiBonusB) p.Do("wait 1");
		// Each bonus bubble needs about 3.5 s to come out once its clock reaches its threshold.
		p.Do("wait 3.5");
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Bulle8"));
		while (Bmenu.TpsBonus < Bmenu.EmiBonus) p.Do("wait 1");
		p.Do("wait 3.5");
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Bulle7"));

		while (Bmenu.Crono >= 20) p.Do("wait 1");
		Assert.Equal(Bmenu.Crono, Show.Reading(1));
		// Under 20 s the receiver's alarm light blinks.
		Assert.True(Blinks(p, Play.Find("RecepteurAlarme")));
		while (Bmenu.Crono > 0) p.Do("wait 1");
		p.Do("wait 0.1");
		// At 0 the round is lost: WinLose -1 and the round score cleared.
		Assert.Equal((-1, 0), (Bmenu.WinLose, Bmenu.Score));
		Assert.EndsWith("scene MenuX", p.Do("wait 7"));
		// Back in the menu, TestSc stays 1 and the lost round adds nothing to the game total.
		Assert.Equal((1, 0), (Bmenu.TestSc, Bmenu.ScorGame));
		Assert.True(p.NewErrors == 0, p.ErrorText.ToString());
	}
}
