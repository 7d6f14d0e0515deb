using System;
using System.IO;
using System.Linq;
using Xunit;

// The engine is global state: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs one of the Player's scenes with typed commands and reads what it prints
public static class Scenes
{
	public static string[] Run(string scene, string commands)
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Player.Run(scene, new StringReader(commands));
		return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
	}

	// The lines that end in what, such as "Nic: animation Stand", come at these times, within a frame
	public static void AssertTimes(string[] lines, string what, params float[] times)
	{
		float[] actual = lines.Where(l => l.EndsWith(" " + what)).Select(l => float.Parse(l.Split(' ')[0])).ToArray();
		Assert.True(actual.Length == times.Length && actual.Zip(times).All(t => Math.Abs(t.First - t.Second) < 0.04f),
			what + " at " + string.Join(", ", actual) + ", not " + string.Join(", ", times));
	}
}
