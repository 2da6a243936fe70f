/*
 * Builds two trial sets, keyed "assessment" and "practice", from one shared config and stimulus
 * type, and returns them by key. CreateDataSets makes a fresh dictionary before adding, so a
 * repeat call rebuilds both sets instead of hitting a duplicate key in Dictionary.Add.
 */
using System.Collections.Generic;
using EFMatComparison;
using UnityEngine;

namespace EFMatStroop {
	public class EFMatStroopDataSource : EFMatComparisonDataSource
	{
		private Dictionary<string, EFMatComparisonDataset> _datasets;

		private EFMatStroopDataSourceConfig _config => Config as EFMatStroopDataSourceConfig;

		protected override void CreateDataSets()
		{			
			_datasets = new Dictionary<string, EFMatComparisonDataset>();

			AddAssessment();
			AddPractice();
		}

        public override EFMatComparisonDataset DatasetWithKey(string key)
        {
            // An unknown key logs an error and yields null, so callers must check the result.
            if(!_datasets.ContainsKey(key)) {
                Debug.LogError("[EFMatStroopDataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
				return null;
			}
            return _datasets[key];
        }

        void AddAssessment()
        {
			AddDataset("assessment", _config.stimType, false);
		}

		void AddPractice()
		{
			AddDataset("practice", _config.stimType, true);

        }

		void AddDataset(string key, EFMatComparisonDatasetItem.StimType stimType, bool isPractice)
		{
			// Each key gets its own dataset object, which is configured and filled with trials
			// before it is stored.
			_datasets.Add
			(
				key,
				new EFMatStroopDataset().Configure
				(
					new EFMatStroopDatasetConfig 
					{
						numberOfTrialsPerCondition = _config.numberOfTrialsPerCondition,
						numberOfStimulusSizes = _config.numberOfStimulusSizes,
						min = _config.min,
						max = _config.max,
						minDiff = _config.minDiff
					}
				).CreateTrials
				(
					key, 
					stimType, 
					isPractice
				)
			);
		}
    }
}
