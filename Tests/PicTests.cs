/*
 * Taps the Pic scene's buttons and checks what is printed and when: animations, sounds, props
 * shown or hidden, and the water object's activation and textures. Times follow the player's
 * frames of 1/30 s.
 */
using System.Linq;
using Xunit;

public class PicTests
{
	/// <summary>
	/// The four bottle props, built visible. The water prop "eau" is not among them, because the
	/// tests check it through activation instead.
	/// </summary>
	private static readonly string[] m_Bottle = { "paille", "etiquette", "eau 1", "bouteille01" };

	[Fact]
	public void TickleLaughsOnce()
	{
		string[] lines = Scenes.Run("Pic", "tap Pic\nwait 2\n");
		Scenes.AssertTimes(lines, "Pic: animation Tickle", 0);
		Scenes.AssertTimes(lines, "Pic: sound rire plays (volume 1, pitch 1)", 0.23f);
		Scenes.AssertTimes(lines, "Pic: animation Stand", 0, 1.5f);
	}

	[Fact]
	public void CircusShowsBallAndBoardInsteadOfTheBottle()
	{
		string[] lines = Scenes.Run("Pic", "tap Circus\nwait 2.5\n");
		Scenes.AssertTimes(lines, "eau: deactivated", 0);
		Scenes.AssertTimes(lines, "Pic: animation Circus", 0);
		foreach (string prop in m_Bottle)
			Scenes.AssertTimes(lines, prop + ": hidden", 0);
		Scenes.AssertTimes(lines, "ballon: shown", 0);
		Scenes.AssertTimes(lines, "planche: shown", 0);
		Scenes.AssertTimes(lines, "Pic: sound equilibre_3 plays (volume 1, pitch 1)", 0.53f);
		Scenes.AssertTimes(lines, "Pic: animation Stand", 0, 2);
		// Ball and board are hidden again once the 2-second Circus clip ends.
		Scenes.AssertTimes(lines, "ballon: hidden", 0, 2);
		Scenes.AssertTimes(lines, "planche: hidden", 0, 2);
	}

	[Fact]
	public void BoireShowsTheBottleAgainAndPlaysItsCues()
	{
		// The tap comes after 1 + 63 frames, at 2.13 s. Stand returns at 2.13 + 4.5 = 6.63 s.
		string[] lines = Scenes.Run("Pic", "tap Circus\nwait 2.1\ntap Boire\nwait 5\n");
		Scenes.AssertTimes(lines, "Pic: animation Boire", 2.13f);
		foreach (string prop in m_Bottle)
			Scenes.AssertTimes(lines, prop + ": shown", 2.13f);
		Scenes.AssertTimes(lines, "Pic: sound Boire_2 plays (volume 1, pitch 1)", 3.37f);
		Scenes.AssertTimes(lines, "Pic: sound boire plays (volume 1, pitch 1)", 4.87f);
		Scenes.AssertTimes(lines, "Pic: sound ahh plays (volume 1, pitch 1)", 5.9f);
		Scenes.AssertTimes(lines, "Pic: animation Stand", 0, 2, 6.63f);
	}

	[Fact]
	public void PompierFadesTheSirenThenRunsTheWaterSequence()
	{
		string[] lines = Scenes.Run("Pic", "tap Pompier\nwait 5\n");
		Scenes.AssertTimes(lines, "Pic: animation Pompier", 0);
		Scenes.AssertTimes(lines, "Pic: sound sirene plays (volume 1, pitch 1)", 0);
		Scenes.AssertTimes(lines, "bouteille01: hidden", 0);
		// A volume line prints only when the clamped value changes, rounded to two places.
		Scenes.AssertTimes(lines, "Pic: volume 0.95", 1.63f);
		Scenes.AssertTimes(lines, "Pic: sound sirene stops", 2.27f);
		Scenes.AssertTimes(lines, "eau: activated", 1.83f);
		// A texture line reads "time eau: texture NAME", so word 3 is the texture name.
		string[] frames = lines.Where(l => l.Contains(" eau: texture ")).Select(l => l.Split(' ')[3]).ToArray();
		// Names run FX_eau_fin_000 to 009, then 0010 to 0026, since "00" is joined to the bare
		// number. That is 27 in order, and no texture is set twice in a row.
		Assert.Equal(Enumerable.Range(0, 27).Select(i => "FX_eau_fin_00" + i), frames);
		Scenes.AssertTimes(lines, "eau: texture FX_eau_fin_0026", 4.2f);
		Scenes.AssertTimes(lines, "eau: deactivated", 0, 4.27f);
	}

	[Fact]
	public void TapsDuringAGagAreIgnoredButTheWayBackWorks()
	{
		// Boire lasts 4.5 s, so the Circus and Pic taps start nothing. BackToMenu, at frame 18,
		// still loads the menu at 0.6 s.
		string[] lines = Scenes.Run("Pic", "tap Boire\nwait 0.5\ntap Circus\ntap Pic\ntap BackToMenu\n");
		Scenes.AssertTimes(lines, "Pic: animation Circus");
		Scenes.AssertTimes(lines, "Pic: animation Tickle");
		Scenes.AssertTimes(lines, "Application: level Menu loads", 0.6f);

		lines = Scenes.Run("Pic", "key Escape\n");
		Scenes.AssertTimes(lines, "Application: level Menu loads", 0);
	}
}
