/*
 * Checks two pieces of game code on hand-built objects, with no scene or Player run. The first
 * feeds synthetic sine tones through a BiQuad filter component; the second calls Tir's
 * start-of-round placement on twelve numbered bubbles. The assembly attribute runs all tests one
 * at a time, because they share static game state such as Tir's counts and Engine's scene.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BuildTests
{
	static float Level(float[] data)
	{
		// Takes the peak absolute sample over the second half only, so the filter's start-up
		// transient is left out; for 9600 samples that is the last 4800.
		return data.Skip(data.Length / 2).Max(Math.Abs);
	}

	static float[] Tone(float frequency)
	{
		float[] data = new float[9600];
		// The sine's period in samples depends on AudioSettings.outputSampleRate, so the test
		// follows whatever rate the engine reports.
		for (int i = 0; i < data.Length; i++) data[i] = (float)Math.Sin(2 * Math.PI * frequency * i / AudioSettings.outputSampleRate);
		return data;
	}

	[Fact]
	public void BiQuadLowersAHighToneMoreThanALowOne()
	{
		float[] low = Tone(200), high = Tone(8000);
		BiQuad lowFilter = new GameObject("low").AddComponent<BiQuad>();
		BiQuad highFilter = new GameObject("high").AddComponent<BiQuad>();
		// Both filters cut at 1000 Hz: the 200 Hz tone lies below the cutoff and should keep an
		// amplitude near 1, while the 8000 Hz tone lies far above it and should fall under 0.05.
		lowFilter.cutoffFrequency = highFilter.cutoffFrequency = 1000;
		lowFilter.OnAudioFilterRead(low, 1);
		highFilter.OnAudioFilterRead(high, 1);
		Assert.InRange(Level(low), 0.9f, 1.1f);
		Assert.True(Level(high) < 0.05f);
	}

	[Fact]
	public void DepPlacementColoursTheFieldWithinNumPartAndRemovesTheRest()
	{
		Engine.RegisterScene("DepPlacement", () => { });
		Engine.LoadNow("DepPlacement");
		Tir tir = new GameObject("Tir").AddComponent<Tir>();
		// Kept from running: the test calls the placement itself.
		tir.enabled = false;
		// Seven materials named Bul0 to Bul6, one for each colour index, so a renderer's material
		// name shows which colour a bubble got.
		tir.matBul = Enumerable.Range(0, 7).Select(i => new Material("Bul" + i)).ToArray();
		for (int n = 0; n < 12; n++)
		{
			GameObject b = new GameObject("Bulle" + n) { tag = "Bulle" };
			b.AddComponent<Renderer>();
			b.AddComponent<Bulle>().NumDep = n;
		}
		// With NumPart 9, the ten bubbles with NumDep 0 to 9 are expected to stay and the two with
		// NumDep 10 and 11 to be removed.
		Tir.NumPart = 9;
		// Counts start at zero, so the per-colour totals checked at the end come only from this
		// placement.
		Tir.NbBul = new int[7];
		tir.DepPlacement();
		// One engine step lets the removals take effect before the scene's objects are counted.
		Engine.Step();

		Bulle[] left = Engine.SceneObjects.Select(o => o.GetComponent<Bulle>()).Where(b => b != null).ToArray();
		Assert.Equal(10, left.Length);
		// Only bubbles 0 to 6 have a fixed colour (their own NumDep); bubbles 7 to 9 only count
		// toward the totals.
		foreach (Bulle b in left.Where(b => b.NumDep <= 6))
		{
			Assert.Equal(b.NumDep, b.Couleur);
			Assert.Equal("Bulle" + b.NumDep, b.tag);
			Assert.Equal("Bul" + b.NumDep, b.GetComponent<Renderer>().sharedMaterial.name);
		}
		for (int c = 0; c < 7; c++) Assert.Equal(left.Count(b => b.Couleur == c), Tir.NbBul[c]);
	}
}
