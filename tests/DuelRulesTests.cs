/*
 * Runs PlayerControl's networking code by hand, with no real connection. The first test copies
 * sync vars from a host object to a second object through NetworkWriter and NetworkReader: first
 * whole, then only the dirty ones. The second invokes commands by their hashes with NetworkServer
 * switched off and on. The third starts a duel through the menu and checks that the LimitDuel
 * count picks between the buy panel and the match-maker.
 */
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

public class DuelRulesTests
{
	static PlayerControl Joueur()
	{
		return new GameObject("Joueur").AddComponent<PlayerControl>();
	}

	[Fact]
	public void PlayerControlSendsItsSyncVarsWholeThenByDirtyBitsAndAClearedColourReachesTheOtherSide()
	{
		// Built only for its side effect: game statics reset and a fresh Player started.
		new Play();
		PlayerControl host = Joueur(), copy = Joueur();
		// Marked as both local player and server, so its own update writes the sync vars and sets
		// their dirty bits.
		host.isLocalPlayer = host.isServer = true;
		Bmenu.pseudo = "alice";
		Bmenu.BestScore = 1234;
		Engine.Step();
		// After one step the name and score vars are dirty (bits 1 and 2); the colour var's bit 4
		// is not.
		Assert.Equal(3u, host.syncVarDirtyBits);
		NetworkWriter all = new NetworkWriter();
		// Initial-state serialization writes every var whatever its dirty bits; the copy's colour
		// reads -1 because no colour has been cleared.
		host.OnSerialize(all, true);
		copy.OnDeserialize(new NetworkReader(all.ToArray()), true);
		Assert.Equal(("alice", 1234, -1), (copy.playername, copy.playerscore, copy.IndexCoul));
		host.ClearAllDirtyBits();

		// The host's player clears colours 2 and 5 in one frame: their bits alone go over.
		Tir.NbBul = new[] { 1, 1, 0, 1, 1, 0, 1 };
		// Flags a change in the colour counts, so the next step recomputes IndexCoul; only bit 4
		// turns dirty.
		Tir.modifNbCoul = 1;
		Engine.Step();
		Assert.Equal((36, 4u), (host.IndexCoul, host.syncVarDirtyBits));
		NetworkWriter changed = new NetworkWriter();
		// A non-initial serialize returns true because a dirty var was written; the copy still
		// shows the old name and score with the new colour.
		Assert.True(host.OnSerialize(changed, false));
		copy.OnDeserialize(new NetworkReader(changed.ToArray()), false);
		Assert.Equal(("alice", 1234, 36), (copy.playername, copy.playerscore, copy.IndexCoul));
		// A further step turns what the copy received into the opponent statics: the colour counts
		// and Bmenu's opponent name and score.
		Engine.Step();
		Assert.Equal(new[] { 1, 1, 0, 1, 1, 0, 1 }, Tir.NbBulAdv);
		Assert.Equal(("alice", 1234), (Bmenu.NameAdv, Bmenu.ScorAdv));
		// Between rounds the host's bits go back to -1, so none reach the next round.
		host.ClearAllDirtyBits();
		// A player state of 2 resets the colour var to -1, which again marks bit 4 dirty.
		Tir.EtatPlayer = 2;
		Engine.Step();
		Assert.Equal((-1, 4u), (host.IndexCoul, host.syncVarDirtyBits));
		host.ClearAllDirtyBits();
		// With every bit cleared, a delta serialize has nothing to write and returns false.
		Assert.False(host.OnSerialize(new NetworkWriter(), false));
	}

	[Fact]
	public void AClientsCommandRunsOnTheHostOnly()
	{
		new Play();
		PlayerControl copy = Joueur();
		NetworkWriter args = new NetworkWriter();
		// The command's single argument, a packed 3.
		args.WritePackedUInt32(3);
		NetworkServer.active = false;
		// The hash is recognised, so the call returns true, but while NetworkServer is inactive
		// the colour var stays -1.
		Assert.True(copy.InvokeCommand(-1632446812, args.ToArray()));
		Assert.Equal(-1, copy.IndexCoul);
		NetworkServer.active = true;
		copy.InvokeCommand(-1632446812, args.ToArray());
		// With the server active, the same command sets the colour var to 8 and dirties its bit.
		Assert.Equal((8, 4u), (copy.IndexCoul, copy.syncVarDirtyBits));
		args = new NetworkWriter();
		args.Write("bob");
		// A second command hash carries a string and sets the player name.
		copy.InvokeCommand(1310888037, args.ToArray());
		Assert.Equal("bob", copy.playername);
		// Switched back off so later tests in this process do not see an active server.
		NetworkServer.active = false;
	}

	[Fact]
	public void AtNinetySixQuartersTheBuyPanelOpensInsteadOfTheMatchMaker()
	{
		Play p = Play.Menu();
		// Two fires on BtMode move the mode to duel, so Play loads the BubulleDuel scene.
		p.Do("aim BtMode", "fire", "fire", "aim BtJouer", "fire");
		Assert.EndsWith("scene BubulleDuel", p.Do("wait 2"));
		Assert.Equal((3, 1, 1), (Bmenu.TestSc, Bmenu.TabHScor, Bmenu.TabMatchMaker));
		// At 96 the match-maker button opens the buy panel and sets no GoMatchMaker.
		Bmenu.LimitDuel = 96;
		p.Do("click OuvreMatch OuvreMatchMaker", "wait 0.1");
		Assert.Equal((1, 1, 0), (Bmenu.TabBuy, Bmenu.TabMatchMaker, Bmenu.GoMatchMaker));
		Assert.NotNull(Play.Find("PanneauAchat"));
		p.Do("click Magasin Purchase", "wait 0.1");
		// The store answers Error here, so nothing is bought and the limit stays.
		Assert.Equal("Error", Play.Find("TexteAchat").GetComponent<UnityEngine.UI.Text>().text);
		// One under the limit, the same button opens the match-maker (state 2).
		Bmenu.LimitDuel = 95;
		p.Do("click OuvreMatch OuvreMatchMaker", "wait 0.1");
		Assert.Equal(2, Bmenu.TabMatchMaker);
		Assert.True(p.NewErrors == 0, p.ErrorText.ToString());
	}
}
