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
	public void PlayerControlSendsItsSyncVarsWholeThenByDirtyBits()
	{
		new Play();
		PlayerControl host = Joueur(), copy = Joueur();
		host.Networkplayername = "alice";
		host.Networkplayerscore = 1234;
		host.NetworkIndexCoul = 5;
		Assert.Equal(7u, host.syncVarDirtyBits);
		NetworkWriter all = new NetworkWriter();
		host.OnSerialize(all, true);
		copy.OnDeserialize(new NetworkReader(all.ToArray()), true);
		Assert.Equal(("alice", 1234, 5), (copy.playername, copy.playerscore, copy.IndexCoul));

		host.ClearAllDirtyBits();
		host.Networkplayerscore = 99;
		host.NetworkIndexCoul = -1;
		NetworkWriter changed = new NetworkWriter();
		Assert.True(host.OnSerialize(changed, false));
		copy.OnDeserialize(new NetworkReader(changed.ToArray()), false);
		Assert.Equal(("alice", 99, -1), (copy.playername, copy.playerscore, copy.IndexCoul));
		host.ClearAllDirtyBits();
		Assert.False(host.OnSerialize(new NetworkWriter(), false));
	}

	[Fact]
	public void AClientsCommandRunsOnTheHostOnly()
	{
		new Play();
		PlayerControl copy = Joueur();
		NetworkWriter args = new NetworkWriter();
		args.WritePackedUInt32(3);
		NetworkServer.active = false;
		Assert.True(copy.InvokeCommand(-1632446812, args.ToArray()));
		Assert.Equal(-1, copy.IndexCoul);
		NetworkServer.active = true;
		copy.InvokeCommand(-1632446812, args.ToArray());
		Assert.Equal((3, 4u), (copy.IndexCoul, copy.syncVarDirtyBits));
		args = new NetworkWriter();
		args.Write("bob");
		copy.InvokeCommand(1310888037, args.ToArray());
		Assert.Equal("bob", copy.playername);
		NetworkServer.active = false;
	}

	[Fact]
	public void AtNinetySixQuartersTheBuyPanelOpensInsteadOfTheMatchMaker()
	{
		Play p = Play.Menu();
		p.Do("aim BtMode", "fire", "fire", "aim BtJouer", "fire");
		Assert.EndsWith("scene BubulleDuel", p.Do("wait 2"));
		Assert.Equal((3, 1, 1), (Bmenu.TestSc, Bmenu.TabHScor, Bmenu.TabMatchMaker));
		Bmenu.LimitDuel = 96;
		p.Do("click OuvreMatch OuvreMatchMaker", "wait 0.1");
		Assert.Equal((1, 1, 0), (Bmenu.TabBuy, Bmenu.TabMatchMaker, Bmenu.GoMatchMaker));
		Assert.NotNull(Play.Find("PanneauAchat"));
		p.Do("click Magasin Purchase", "wait 0.1");
		Assert.Equal("Error", Play.Find("TexteAchat").GetComponent<UnityEngine.UI.Text>().text);
		Bmenu.LimitDuel = 95;
		p.Do("click OuvreMatch OuvreMatchMaker", "wait 0.1");
		Assert.Equal(2, Bmenu.TabMatchMaker);
		Assert.True(p.NewErrors == 0, p.ErrorText.ToString());
	}
}
