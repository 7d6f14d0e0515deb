/*
 * Clicks the same point twice, two seconds apart. It expects a single recording that starts
 * counting down from 5 at time 0 and ends with playback at pitch 1.6 at about 5.17 s.
 */
using Xunit;

public class MicroPhoneTests
{
	[Fact]
	public void RecordCountsDownFiveSecondsThenPlaysTheRecordingBackHigher()
	{
		string[] lines = Scenes.Run("MicroPhone", "click 50 100\nwait 2\nclick 50 100\nwait 4\n");
		Scenes.AssertTimes(lines, "Text: text Doing Nothing", 0);
		Scenes.AssertTimes(lines, "MicroPhone: sound Microphone plays (volume 0, pitch 1)", 0);
		Scenes.AssertTimes(lines, "Debug: Recording", 0);
		Scenes.AssertTimes(lines, "Text: text 5", 0);
		Scenes.AssertTimes(lines, "Text: text 4", 1.03f);
		Scenes.AssertTimes(lines, "Text: text 0", 5.17f);
		Scenes.AssertTimes(lines, "Playback: sound Microphone plays (volume 1, pitch 1.6)", 5.17f);
		Scenes.AssertTimes(lines, "Debug: Playing", 5.17f);
	}
}
