using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;

public class RoundTests
{
	readonly ITestOutputHelper output;

	public RoundTests(ITestOutputHelper output)
	{
		this.output = output;
	}

	[Fact]
	public void ASoloRoundIsWonByShootingTheReceptorWithOneColourLeft()
	{
		Play p = Play.Round(1);
		p.ClearToOneColour();
		output.WriteLine(p.Do("show"));
		Assert.Equal(1, Tir.NbCoul);
		p.Do("wait 2");
		int crono = Bmenu.Crono;
		p.Do("aim Recepteur", "fire", "wait 1");
		output.WriteLine(p.Do("show"));
		Assert.Equal(2, Bmenu.Fin);
		Assert.Equal(1, Bmenu.WinLose);
		Assert.Equal("scene MenuX", p.Do("wait 3").Trim());
		output.WriteLine(p.Do("show"));
		Assert.Equal(1, Bmenu.TestSc);
		Assert.Equal(2, Bmenu.TabNiv[0][Bmenu.CoulFin + 1][0]);
		Assert.Equal(0, p.NewErrors);
	}
}
