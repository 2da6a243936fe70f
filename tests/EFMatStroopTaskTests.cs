/*
 * Runs the task end to end, capturing the console that Debug.Log and LogError write to. The checks
 * cover the trial lines, the verdicts and the tally, or that an unknown key writes nothing to
 * standard output.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using EFMatStroop;
using Xunit;

public class EFMatStroopTaskTests
{
	[Fact]
	public void ChoosingTheLargerSideEachTimeGetsEveryTrialRight()
	{
		var log = new StringWriter();
		Console.SetOut(log);
		var task = new EFMatStroopTask { datasetKey = "assessment" };
		task.dataSourceConfig.numberOfTrialsPerCondition = 4;

		task.Start();
		for (int i = 0; i < 12; i++)
		{
			// The last "left N ..., right M" match is the trial now shown; true picks left when
			// its number is larger.
			var trial = Regex.Matches(log.ToString(), @"left (\d+).*, right (\d+)").Last();
			task.SelectStimulus(int.Parse(trial.Groups[1].Value) > int.Parse(trial.Groups[2].Value));
		}
		// A choice past the end is ignored, so the tally stays the last line.
		task.SelectStimulus(true);

		var lines = log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(12, lines.Count(line => line.StartsWith("Trial ")));
		Assert.Equal(12, lines.Count(line => line == "Right"));
		Assert.Equal("Done: 12 of 12 right", lines.Last());
	}

	[Fact]
	public void UnknownKeyLogsTheErrorAndShowsNoTrial()
	{
		var log = new StringWriter();
		var errors = new StringWriter();
		Console.SetOut(log);
		Console.SetError(errors);
		var task = new EFMatStroopTask { datasetKey = "nosuchkey" };

		task.Start();
		task.SelectStimulus(true);

		Assert.Contains("[EFMatStroopDataSource] DatasetWithKey - ERROR: invalid key: nosuchkey", errors.ToString());
		// Start returns before any trial is shown, and the later choice finds no configurator.
		Assert.Equal("", log.ToString());
	}
}
