/*
 * Sign-in and the online score table, run against a local test Server loaded with lines of pseudo,
 * password and best score separated by tabs. A third test points the game at a port nobody answers
 * on and checks that the table stays empty while the menu still starts a round.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OnlineTests
{
	/// <summary>
	/// Ten players, joueur1 to joueur10, with scores from 99999 down to 99990, so they rank above
	/// any player added with a lower score.
	/// </summary>
	static string[] Others = Enumerable.Range(1, 10).Select(i => "joueur" + i + "\tpw\t" + (100000 - i)).ToArray();

	static void SignIn(Play p, string pseudo, string pass)
	{
		// Each field is typed on the on-screen keyboard and confirmed with the enregistrement key.
		p.Do("click Pseudo BtPseudoKb", "type " + pseudo, "type enregistrement", "click MotDePasse BtPasswKb", "type " + pass, "type enregistrement", "wait 0.2");
	}

	[Fact]
	public void AfterAWonRoundTheTotalGoesUpAndTheTableScrollsToThePseudosRow()
	{
		// Alice's best of 5 puts her on the last of the eleven rows.
		using (new Server(Others.Append("alice\tsecret\t5").ToArray()))
		{
			Play p = PartTests.Won();
			p.Do("wait 10", "aim BtScores", "fire", "wait 0.5");
			Assert.Equal(11, Bmenu.nLignes);
			Assert.StartsWith("joueur1\njoueur2", Play.Find("Colonne72").GetComponent<Text>().text);
			// Before the sign-in the save-score button is flattened out of reach.
			Assert.StartsWith("error:", p.Do("click EnvoiScore onClick"));
			SignIn(p, "alice", "secret");
			// After a good sign-in the server's best score is loaded and NumLigne points at her
			// row, the eleventh.
			Assert.Equal((1, 5, 11), (Bmenu.VerifPass, Bmenu.BestScore, Bmenu.NumLigne));
			Assert.Equal(0.48f, Play.Find("EnvoiScore").transform.localScale.x);
			p.Do("click EnvoiScore onClick", "wait 0.1");
			// Sending a higher game score raises the stored best to it.
			Assert.Equal(Bmenu.ScorGame, Bmenu.BestScore);
			Assert.EndsWith("alice", Play.Find("Colonne72").GetComponent<Text>().text);
			Assert.EndsWith(Bmenu.ScorGame.ToString(), Play.Find("Colonne73").GetComponent<Text>().text);
			// The expected value works out to 0, the bar's bottom end, where alice's row now is.
			Assert.Equal(1f - 4f / 4f, Play.Find("DefileScores").GetComponent<Scrollbar>().value);
			Assert.True(p.NewErrors == 0, p.ErrorText.ToString());
		}
	}

	[Fact]
	public void AWrongPasswordOrAnotherPseudosPartIsRefusedAndALowerScoreKeepsTheBest()
	{
		using (new Server("bob\tbobpw\t900"))
		{
			Play p = Play.Menu();
			p.Do("aim BtScores", "fire", "wait 0.5");
			SignIn(p, "bob", "wrong");
			// A wrong password gives -1 and shows the password error text.
			Assert.Equal(-1, Bmenu.VerifPass);
			Assert.True(Play.Find("ErreurPasse").GetComponent<Text>().enabled);

			// The saved part slot now names carol, so bob's correct password is refused with -2
			// and the part's owner is shown.
			PlayerPrefs.SetString(Bmenu.NamPart + "Pseudo", "carol");
			SignIn(p, "bob", "bobpw");
			Assert.Equal(-2, Bmenu.VerifPass);
			Assert.Equal("This is the part of carol", Play.Find("ErreurPartie").GetComponent<Text>().text);

			// With the slot's owner cleared, bob signs in and gets his best of 900.
			PlayerPrefs.SetString(Bmenu.NamPart + "Pseudo", string.Empty);
			SignIn(p, "bob", "bobpw");
			Assert.Equal((1, 900), (Bmenu.VerifPass, Bmenu.BestScore));
			// Sending 300, below the stored 900, leaves 900 in the table.
			Bmenu.ScorGame = 300;
			Play.Find("Bmenu").GetComponent<Bmenu>().EnvoiScore();
			p.Do("wait 0.1");
			Assert.Equal("900", Play.Find("Colonne73").GetComponent<Text>().text);
		}
	}

	[Fact]
	public void AnUnreachableServerLeavesTheTableEmptyAndTheMenuWorking()
	{
		// Port 1 on the loopback address, where no server listens, so every request fails.
		System.Environment.SetEnvironmentVariable("BUBULLE_SERVER", "http://127.0.0.1:1/");
		Play p = Play.Menu();
		p.Do("aim BtScores", "fire", "wait 0.5");
		SignIn(p, "dan", "pw");
		// Sign-in stays undecided (0) and no rows are loaded.
		Assert.Equal((0, 0), (Bmenu.VerifPass, Bmenu.nLignes));
		Assert.Equal(string.Empty, Play.Find("Colonne72").GetComponent<Text>().text);
		p.Do("fire", "wait 1", "aim BtJouer", "fire");
		Assert.EndsWith("scene Bubulle", p.Do("wait 4"));
		Assert.True(p.NewErrors == 0, p.ErrorText.ToString());
	}
}
