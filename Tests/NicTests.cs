/*
 * Taps the Nic scene's buttons and checks when each animation and sound is printed. AssertTimes
 * needs the exact number of matching lines, each within 0.04 s of its time. A tap is one frame at
 * its time, and "wait N" adds N × 30 frames.
 */
using Xunit;

public class NicTests
{
	[Fact]
	public void TeasePlaysItsSoundThenStandsAgain()
	{
		string[] lines = Scenes.Run("Nic", "tap Nic\nwait 2.5\n");
		Scenes.AssertTimes(lines, "Nic: sound embeter plays (volume 1, pitch 1)", 0);
		Scenes.AssertTimes(lines, "Nic: animation Tease", 0);
		// Stand is expected twice: once at time 0 and again when the 2-second Tease clip ends.
		Scenes.AssertTimes(lines, "Nic: animation Stand", 0, 2);
	}

	[Fact]
	public void FootKicksThreeTimesThenTheCrowdCheers()
	{
		string[] lines = Scenes.Run("Nic", "tap Foot\nwait 3.5\n");
		Scenes.AssertTimes(lines, "Nic: animation Foot", 0);
		Scenes.AssertTimes(lines, "Nic: sound ballon_tete plays (volume 1, pitch 1)", 0);
		// The three kicks come at these times, and the crowd cheers after them.
		Scenes.AssertTimes(lines, "Nic: sound ballon_tir plays (volume 1, pitch 1)", 0.63f, 1.27f, 1.57f);
		Scenes.AssertTimes(lines, "Nic: sound FootFoule plays (volume 1, pitch 1)", 1.9f);
		Scenes.AssertTimes(lines, "Nic: animation Stand", 0, 3);
	}

	[Fact]
	public void PiratesPlaysItsCues()
	{
		string[] lines = Scenes.Run("Nic", "tap Pirates\nwait 5\n");
		Scenes.AssertTimes(lines, "Nic: animation Pirates", 0);
		Scenes.AssertTimes(lines, "Nic: sound pirate_clairon2 plays (volume 1, pitch 1)", 0.33f);
		Scenes.AssertTimes(lines, "Nic: sound sabre_2 plays (volume 1, pitch 1)", 1.57f);
		Scenes.AssertTimes(lines, "Nic: sound sabre_1 plays (volume 1, pitch 1)", 3.63f);
		Scenes.AssertTimes(lines, "Nic: animation Stand", 0, 4.5f);
	}

	[Fact]
	public void DanseStepsThroughItsAnimationsAndFadesOutTheNextGagIsHeardAgain()
	{
		// The tap comes at frame 1 + 165 = 166, or 5.53 s. Its sound prints at volume 1, after the
		// fade to 0 at 4.83 s.
		string[] lines = Scenes.Run("Nic", "tap Danse\nwait 5.5\ntap Foot\n");
		Scenes.AssertTimes(lines, "Nic: sound Danse_reduite plays (volume 1, pitch 1)", 0);
		Scenes.AssertTimes(lines, "Nic: animation DanseStart", 0);
		Scenes.AssertTimes(lines, "Nic: animation Danse", 0.33f);
		Scenes.AssertTimes(lines, "Nic: animation DanseFin", 4.17f);
		Scenes.AssertTimes(lines, "Nic: volume 0", 4.83f);
		Scenes.AssertTimes(lines, "Nic: animation Stand", 0, 5.17f);
		Scenes.AssertTimes(lines, "Nic: sound ballon_tete plays (volume 1, pitch 1)", 5.53f);
	}

	[Fact]
	public void TapsDuringAGagAreIgnoredButTheWayBackWorks()
	{
		// Pirates runs 4.5 s, so the Danse and Nic taps at frames 16 and 17 start nothing (no
		// times means no such line). BackToMenu at frame 18 loads at 0.6 s.
		string[] lines = Scenes.Run("Nic", "tap Pirates\nwait 0.5\ntap Danse\ntap Nic\ntap BackToMenu\n");
		Scenes.AssertTimes(lines, "Nic: animation DanseStart");
		Scenes.AssertTimes(lines, "Nic: animation Tease");
		Scenes.AssertTimes(lines, "Application: level Menu loads", 0.6f);

		// Escape in the very first frame already leaves the scene.
		lines = Scenes.Run("Nic", "key Escape\n");
		Scenes.AssertTimes(lines, "Application: level Menu loads", 0);
	}
}
