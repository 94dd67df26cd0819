/*
 * Plays a whole duel between two Player processes that share one test Server. Both sign in and
 * meet through the match-maker. A then wins a race twice, with a replay between the races, and
 * both players finally leave for the menu. Both keeps the two processes' clocks close by sending
 * each command to A and then B. Race keeps A shooting its best chains until B's field overflows.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class DuelTests
{
	static void Both(Remote a, Remote b, string command, int times = 1)
	{
		// The command goes alternately to A and B, so neither process runs far ahead of the
		// other's game time.
		for (int i = 0; i < times; i++)
		{
			a.Do(command);
			b.Do(command);
		}
	}

	/// <summary>A bursts chains: its combos speed up B's emitter until B's field overflows. A wins, B loses.</summary>
	static void Race(Remote a, Remote b)
	{
		// Ends after 150 shots or as soon as B's player state leaves 0; each Value call costs a
		// full show round trip.
		for (int shot = 0; shot < 150 && b.Value("EtatPlayer") == 0; shot++)
		{
			// After a real shot it waits longer, so the burst and its effect on B can play out;
			// with nothing to shoot it waits only briefly.
			if (a.ShootBestChain()) Both(a, b, "wait 0.6");
			else Both(a, b, "wait 0.3");
		}
		// Gives A up to five seconds to reach its own end state after B has lost.
		for (int i = 0; i < 5 && a.Value("EtatPlayer") == 0; i++) Both(a, b, "wait 1");
		// The winner's state is 1, the loser's -1.
		Assert.Equal((1, -1), (a.Value("EtatPlayer"), b.Value("EtatPlayer")));
		Assert.True(a.Value("NbBille") < 170);
	}

	[Fact]
	public void TwoPlayersMeetInAMatchRaceReplayAndLeave()
	{
		using (Server server = new Server())
		using (Remote a = new Remote(server.Address))
		using (Remote b = new Remote(server.Address))
		{
			foreach (var (p, name) in new[] { (a, "alice"), (b, "bob") })
			{
				// The intro lasts 18 s; the second BtMode fire selects duel before Play.
				Assert.Contains("scene BubulleDuel", p.Do("wait 18", "aim BtMode", "fire", "fire", "aim BtJouer", "fire", "wait 2"));
				p.Do("click Pseudo BtPseudoKb", "type " + name, "type enregistrement", "click MotDePasse BtPasswKb", "type pw", "type enregistrement", "wait 0.5");
				// A VerifPass of 1 means the server accepted the pseudo and password.
				Assert.Equal(1, p.Value("VerifPass"));
				p.Do("click OuvreMatch OuvreMatchMaker", "wait 0.5");
			}
			a.Do("click Creer CreatMatch", "wait 0.5");
			List<string> liste = b.Do("click Choisir ChoisiMatch", "wait 1");
			Assert.Contains(liste, l => l.Contains("LigneNom=\"alice\""));
			// While B's list is being fetched, the loading panel is among the open panels.
			Assert.Contains(liste, l => l.StartsWith("panels:") && l.Contains("PanneauChargement"));
			Assert.Contains(b.Do("click Rafraichir ListRefresh", "wait 1"), l => l.Contains("LigneNom=\"alice\""));
			// B joins the first listed match, which is A's.
			b.Do("click LigneMatch(Clone) ChoisiGame", "wait 0.5");
			Both(a, b, "wait 1", 8);
			// Both are connected (2) and calibrated; A's LimitDuel count reads 4 at this point.
			Assert.Equal((2, 1, 4), (a.Value("Connect"), a.Value("OkCalibrage"), a.Value("LimitDuel")));
			Assert.Equal((2, 1), (b.Value("Connect"), b.Value("OkCalibrage")));
			Assert.DoesNotContain(b.Do(), l => l.StartsWith("panels:") && l.Contains("PanneauChargement"));
			Assert.Contains(a.Do(), l => l.Contains("PseudoAdversaire=\"bob\""));
			Assert.Contains(b.Do(), l => l.Contains("PseudoAdversaire=\"alice\""));
			// A's remaining ball count has reached B as its opponent count.
			Assert.Equal(a.Value("NbBille"), b.Value("NbBilleAdv"));

			Race(a, b);
			Both(a, b, "wait 1", 7);
			a.Do("click Rejouer onClick");
			b.Do("click Rejouer onClick");
			Both(a, b, "wait 1", 10);
			foreach (Remote p in new[] { a, b })
			{
				// After the replay both are back in a calibrated, running round with the replay
				// and end flags cleared, and a new field of 170 to 180 balls.
				Assert.Equal((1, 0, 0, 0), (p.Value("OkCalibrage"), p.Value("RePlay"), p.Value("EtatPlayer"), p.Value("Fin")));
				Assert.InRange(Remote.Values(p.Do(), "NbBul").Sum(), 170, 180);
			}

			// The quit button is back once the round is over: A leaves for the menu, B for the lobby, then
			// the menu. Both find the menu's buttons there, and Play starts a round or a new duel.
			Race(a, b);
			Both(a, b, "wait 1", 7);
			// The quit button must be reachable now; a click on a hidden control prints a line
			// starting with error.
			Assert.DoesNotContain(a.Do("click QuitteDuel QuitPDuel"), l => l.StartsWith("error"));
			Both(a, b, "wait 1", 3);
			// A is in the menu (TestSc -1); B is back in the lobby panel, still in the duel scene
			// (TestSc 3) but no longer connected.
			Assert.Equal(-1, a.Value("TestSc"));
			Assert.Contains(b.Do(), l => l.StartsWith("panels:") && l.Contains("PanneauMatch"));
			Assert.Equal((3, 0), (b.Value("TestSc"), b.Value("Connect")));
			b.Do("click Retour RetourMenu");
			Both(a, b, "wait 20");
			foreach (Remote p in new[] { a, b })
			{
				// AnimF 3 means the menu's intro has finished and its buttons are shown.
				Assert.Equal(3, p.Value("AnimF"));
				Assert.Contains(p.Do(), l => l.StartsWith("buttons:") && l.Contains("BtMode") && l.Contains("BtJouer"));
			}
			// One more BtMode fire wraps A's mode from duel back to solo; B stays in duel mode and
			// loads a new duel.
			Assert.Contains("scene Bubulle", a.Do("aim BtMode", "fire", "aim BtJouer", "fire", "wait 4"));
			Assert.Contains(b.Do("aim BtJouer", "fire", "wait 4"), l => l.StartsWith("scene BubulleDuel  time"));
		}
	}
}
