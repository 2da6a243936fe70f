/*
 * Start builds the Stroop data source from dataSourceConfig, takes the dataset named by datasetKey
 * and shows its first trial. Each SelectStimulus call then judges the chosen side, counts correct
 * answers and advances trialIndex until the trials run out. Every trial, verdict and the final
 * tally are logged as one line each.
 */
using EFMatComparison;
using UnityEngine;

namespace EFMatStroop
{
	/// <summary>
	/// The component the engine starts: builds the datasets, shows the trials of the one named by
	/// datasetKey in turn and judges each choice of left or right.
	/// </summary>
	public class EFMatStroopTask : MonoBehaviour
	{
		public string datasetKey = "practice";
		public EFMatStroopDataSourceConfig dataSourceConfig = new EFMatStroopDataSourceConfig
		{
			numberOfTrialsPerCondition = 20,
			numberOfStimulusSizes = 2,
			min = 2,
			max = 6,
			minDiff = 2,
			stimType = EFMatComparisonDatasetItem.StimType.Numbers
		};

		private EFMatComparisonDataset _dataset;
		private EFMatStroopItemConfigurator _configurator;
		private int _correctCount;

		public void Start()
		{
			// Configure has to run before DatasetWithKey, since it is what builds the datasets; an
			// unknown key gives null.
			_dataset = new EFMatStroopDataSource().Configure(dataSourceConfig).DatasetWithKey(datasetKey);
			if (_dataset == null)
			{
				// Leaves _configurator null, so every later SelectStimulus call returns at once.
				return;
			}
			_configurator = new EFMatStroopItemConfigurator();
			_configurator.Configure(new EFMatStroopItemConfiguratorConfig { dataset = _dataset });
			ShowTrial();
		}

		/// <summary>
		/// What the left and right buttons call.
		/// </summary>
		public void SelectStimulus(bool left)
		{
			// Ignores input before a dataset has loaded and after the last trial, when trialIndex
			// equals Count.
			if (_configurator == null || _configurator.trialIndex >= _dataset.Count)
			{
				return;
			}
			var selected = left ? _configurator.StimulusLeft : _configurator.StimulusRight;
			bool correct = _configurator.IsCorrect(selected.numValue);
			if (correct)
			{
				_correctCount++;
			}
			Debug.Log(correct ? "Right" : "Wrong");

			// The increment moves to the next trial before the check: with 12 trials, answering
			// index 11 makes it 12, so the tally is logged instead of another trial.
			if (++_configurator.trialIndex < _dataset.Count)
			{
				ShowTrial();
				return;
			}
			Debug.Log(string.Format("Done: {0} of {1} right", _correctCount, _dataset.Count));
		}

		private void ShowTrial()
		{
			_configurator.UpdateConfiguration();
			Debug.Log(string.Format("Trial {0} of {1}: left {2}, right {3}", _configurator.trialIndex + 1, _dataset.Count, Describe(_configurator.StimulusLeft), Describe(_configurator.StimulusRight)));
		}

		private static string Describe(EFMatStroopItemConfig stimulus)
		{
			string text = stimulus.numValue + (stimulus.isLarge ? " large" : " small");
			if (stimulus.isShape)
			{
				text += " dots at " + string.Join(",", stimulus.RandomImageLocations);
			}
			return text;
		}
	}
}
