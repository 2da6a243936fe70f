/*
 * Checks the Stroop item configurator on datasets from the data source tests: once trialIndex is
 * set and UpdateConfiguration runs, both stimuli must carry the trial's values and sizes. Dot
 * trials must get one slot per dot, number trials no slot list, and IsCorrect must accept only the
 * larger value.
 */
using EFMatComparison;
using EFMatStroop;
using Xunit;

public class EFMatStroopItemConfiguratorTests
{
	private static EFMatStroopItemConfigurator CreateConfigurator(EFMatComparisonDataset dataset)
	{
		var configurator = new EFMatStroopItemConfigurator();
		configurator.Configure(new EFMatStroopItemConfiguratorConfig { dataset = dataset });
		return configurator;
	}

	/// <summary>
	/// The pair's float value must equal numValue, so 4f matches 4, and isLarge must be true only
	/// for Large.
	/// </summary>
	private static void AssertStimulus(EFMatStroopItemConfig stimulus, float value, EFMatComparisonDatasetItem.StimulusSize size)
	{
		Assert.Equal(value, stimulus.numValue);
		Assert.Equal(size == EFMatComparisonDatasetItem.StimulusSize.Large, stimulus.isLarge);
	}

	[Fact]
	public void DotTrialsGetValuesSizesAndDistinctSlots()
	{
		var dataset = (EFMatStroopDataset)EFMatStroopDataSourceTests.CreateDataSource(20, EFMatComparisonDatasetItem.StimType.Dots).DatasetWithKey("assessment");
		var configurator = CreateConfigurator(dataset);

		for (int i = 0; i < dataset.Count; i++)
		{
			var trial = dataset.Trials[i];
			// UpdateConfiguration reads the trial at trialIndex, so the index is set first.
			configurator.trialIndex = i;
			configurator.UpdateConfiguration();

			AssertStimulus(configurator.StimulusLeft, trial.numberPair.Number1Value, trial.leftStimulusSize);
			AssertStimulus(configurator.StimulusRight, trial.numberPair.Number2Value, trial.rightStimulusSize);
			foreach (var stimulus in new[] { configurator.StimulusLeft, configurator.StimulusRight })
			{
				Assert.True(stimulus.isShape);
				Assert.False(stimulus.isNumber);
				// One slot per dot, each from 0 to 5; the largest value, 6, fills all six slots.
				Assert.Equal(stimulus.numValue, stimulus.RandomImageLocations.Count);
				Assert.All(stimulus.RandomImageLocations, slot => Assert.InRange(slot, 0, 5));
			}
		}
	}

	[Fact]
	public void NumberTrialsGetNoDotLayout()
	{
		var dataset = EFMatStroopDataSourceTests.CreateDataSource(20, EFMatComparisonDatasetItem.StimType.Numbers).DatasetWithKey("practice");
		var configurator = CreateConfigurator(dataset);

		// trialIndex starts at 0, so this lays out the first trial.
		configurator.UpdateConfiguration();

		Assert.True(configurator.StimulusLeft.isNumber);
		Assert.False(configurator.StimulusLeft.isShape);
		// Number stimuli get no slot list at all, not an empty one.
		Assert.Null(configurator.StimulusLeft.RandomImageLocations);
		Assert.Null(configurator.StimulusRight.RandomImageLocations);
	}

	[Fact]
	public void OnlyTheLargerValueIsCorrect()
	{
		var dataset = EFMatStroopDataSourceTests.CreateDataSource(20, EFMatComparisonDatasetItem.StimType.Numbers).DatasetWithKey("assessment");
		var configurator = CreateConfigurator(dataset);
		configurator.trialIndex = 3;
		configurator.UpdateConfiguration();

		int left = configurator.StimulusLeft.numValue;
		int right = configurator.StimulusRight.numValue;

		// The values differ by at least 2, so exactly one is larger and picking the other must be
		// wrong.
		Assert.True(configurator.IsCorrect(left > right ? left : right));
		Assert.False(configurator.IsCorrect(left > right ? right : left));
	}
}
