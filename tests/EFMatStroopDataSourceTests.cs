/*
 * Checks the Stroop data source built with values from 2 to 6 and a minimum gap of 2. For both
 * known keys a dataset must hold the requested number of trials per problem type, with values in
 * range and far enough apart and stimulus sizes that match the problem type. An unknown key must
 * give null, and uneven per-type counts must come out exact over many random builds.
 */
using System;
using System.Linq;
using EFMatComparison;
using EFMatStroop;
using Xunit;

public class EFMatStroopDataSourceTests
{
	/// <summary>
	/// Public so the configurator tests build datasets the same way; min, max and minDiff bound the
	/// values of each pair.
	/// </summary>
	public static EFMatComparisonDataSource CreateDataSource(int trialsPerCondition, EFMatComparisonDatasetItem.StimType stimType)
	{
		return new EFMatStroopDataSource().Configure(new EFMatStroopDataSourceConfig
		{
			numberOfTrialsPerCondition = trialsPerCondition,
			numberOfStimulusSizes = 2,
			min = 2,
			max = 6,
			minDiff = 2,
			stimType = stimType
		});
	}

	private static int CountOf(EFMatStroopDataset dataset, EFMatComparisonDatasetItem.ProblemType problemType)
	{
		return dataset.Trials.Count(trial => trial.problemType == problemType);
	}

	[Fact]
	public void BothKeysGiveTrialsThatFollowTheConditionRules()
	{
		var dataSource = CreateDataSource(20, EFMatComparisonDatasetItem.StimType.Dots);

		foreach (var key in new[] { "assessment", "practice" })
		{
			var dataset = (EFMatStroopDataset)dataSource.DatasetWithKey(key);

			Assert.Equal(key, dataset.DatasetId);
			// 20 trials per condition across three problem types give 60.
			Assert.Equal(60, dataset.Count);
			Assert.Equal(60, dataset.Trials.Count);
			Assert.Equal(20, CountOf(dataset, EFMatComparisonDatasetItem.ProblemType.Congruent));
			Assert.Equal(20, CountOf(dataset, EFMatComparisonDatasetItem.ProblemType.Incongruent));
			Assert.Equal(20, CountOf(dataset, EFMatComparisonDatasetItem.ProblemType.Neutral));
			foreach (var trial in dataset.Trials)
			{
				float number1 = trial.numberPair.Number1Value;
				float number2 = trial.numberPair.Number2Value;
				Assert.InRange(number1, 2, 6);
				Assert.InRange(number2, 2, 6);
				// With minDiff 2, a pair of 3 and 5 is allowed, but 3 and 4 must never occur.
				Assert.True(Math.Abs(number1 - number2) >= 2);
				Assert.Equal(EFMatComparisonDatasetItem.StimType.Dots, trial.stimType);

				// Number1 belongs to the left stimulus, so for the pair 5 and 2 the larger is on
				// the left: congruent needs left Large and right Small, incongruent the reverse.
				var largerSize = number1 > number2 ? trial.leftStimulusSize : trial.rightStimulusSize;
				var smallerSize = number1 > number2 ? trial.rightStimulusSize : trial.leftStimulusSize;
				switch (trial.problemType)
				{
					case EFMatComparisonDatasetItem.ProblemType.Congruent:
						Assert.Equal(EFMatComparisonDatasetItem.StimulusSize.Large, largerSize);
						Assert.Equal(EFMatComparisonDatasetItem.StimulusSize.Small, smallerSize);
						break;
					case EFMatComparisonDatasetItem.ProblemType.Incongruent:
						Assert.Equal(EFMatComparisonDatasetItem.StimulusSize.Small, largerSize);
						Assert.Equal(EFMatComparisonDatasetItem.StimulusSize.Large, smallerSize);
						break;
					default:
						// Neutral trials show both stimuli at the same size, so only equality is
						// checked.
						Assert.Equal(largerSize, smallerSize);
						break;
				}
			}
		}
	}

	[Fact]
	public void UnknownKeyGivesNull()
	{
		var dataSource = CreateDataSource(20, EFMatComparisonDatasetItem.StimType.Numbers);

		Assert.Null(dataSource.DatasetWithKey("nosuchkey"));
	}

	[Fact]
	public void UnequalConditionBagsAreEachUsedOnce()
	{
		// 6 trials per condition and 2 sizes give 6 congruent, 6 incongruent and 4 neutral, so
		// the switch and repeat draws run dry on one bag and fall back to the others. The draws
		// are random, so several datasets are built to reach the fallback branches.
		for (int run = 0; run < 50; run++)
		{
			// A fresh data source on each run gives a fresh random draw, so the repeated runs
			// reach different fallback orders.
			var dataset = (EFMatStroopDataset)CreateDataSource(6, EFMatComparisonDatasetItem.StimType.Numbers).DatasetWithKey("assessment");

			Assert.Equal(16, dataset.Count);
			Assert.Equal(6, CountOf(dataset, EFMatComparisonDatasetItem.ProblemType.Congruent));
			Assert.Equal(6, CountOf(dataset, EFMatComparisonDatasetItem.ProblemType.Incongruent));
			Assert.Equal(4, CountOf(dataset, EFMatComparisonDatasetItem.ProblemType.Neutral));
		}
	}
}
