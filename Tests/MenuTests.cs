/*
 * Checks the menu scene. Both stand loops start about one second in, and a tap on a character
 * loads that character's scene in the same frame. The new scene's Stand clip starts one frame
 * later, so a tap at 1.5 s gives Stand at 1.53 s.
 */
using Xunit;

public class MenuTests
{
	[Fact]
	public void StandLoopsStartAfterOneSecondAndATapLoadsThatCharacter()
	{
		string[] lines = Scenes.Run("Menu", "wait 1.5\ntap Nic\nwait 0.1\n");
		Scenes.AssertTimes(lines, "Pic: animation PicStand", 1.03f);
		Scenes.AssertTimes(lines, "Nic: animation NicStand", 1.03f);
		Scenes.AssertTimes(lines, "Application: level Nic loads", 1.5f);
		Scenes.AssertTimes(lines, "Nic: animation Stand", 1.53f);

		lines = Scenes.Run("Menu", "tap Pic\nwait 0.1\n");
		Scenes.AssertTimes(lines, "Application: level Pic loads", 0);
		Scenes.AssertTimes(lines, "Pic: animation Stand", 0.03f);
	}
}
