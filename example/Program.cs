// Plays the engine's part: creates the component, calls Start, then hands each line of standard
// input on as a choice, l for left and r for right.
using System;
using EFMatComparison;
using EFMatStroop;

var task = new EFMatStroopTask();
if (args.Length > 0)
{
	task.datasetKey = args[0];
}
if (args.Length > 1)
{
	task.dataSourceConfig.stimType = Enum.Parse<EFMatComparisonDatasetItem.StimType>(args[1]);
}
task.Start();

string line;
while ((line = Console.ReadLine()) != null)
{
	if (line == "l" || line == "r")
	{
		task.SelectStimulus(line == "l");
	}
}
