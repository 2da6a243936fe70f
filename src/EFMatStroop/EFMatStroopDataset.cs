/*
 * Builds one ordered list of comparison trials in which two numbers are shown side by side, and
 * the physical size of each stimulus agrees with, opposes or gives no cue to which number is
 * larger. Configure copies the counts and range into fields. CreateTrials then builds a pool of
 * (smaller, larger) pairs and mirrors it into (larger, smaller) pairs. It turns both pools into
 * congruent, incongruent and neutral items, and FillTrials orders those items into Trials. The two
 * pair pools are shared by the three item builders, so each builder continues drawing where the
 * previous one stopped; with the defaults each condition yields 20 items, 60 trials in all.
 */
using BGC.DataStructures.Generic;
using System;
using System.Collections.Generic;
using EFMatComparison;
using UnityEngine;

namespace EFMatStroop
{
	public class EFMatStroopDataset : EFMatComparisonDataset
	{
		private EFMatStroopDatasetConfig Config { get; set; }
		public string DatasetId { get; protected set; }
		public List<EFMatComparisonDatasetItem> Trials { get; protected set; }

		/// <summary>
		/// Defaults apply only if CreateTrials runs without a prior Configure; Configure overwrites
		/// all five.
		/// </summary>
		private int numberOfTrialsPerCondition = 20;
		private int numberOfStimulusSizes = 2;
		private int minVal = 2;
		private int maxVal = 6;
		private int minDiffVal = 2;
		public int trialCountPerCondition;

		/// <summary>
		/// Pairs whose right number is larger, stored as (left, right); every item builder draws
		/// from this one instance.
		/// </summary>
		private DepletableBag<(int, int)> _largerRightValues;

		/// <summary>
		/// Mirror of the pool above, each pair swapped so the left number is larger.
		/// </summary>
		private DepletableBag<(int, int)> _largerLeftValues;

		private System.Random rand = new System.Random();

		/// <summary>
		/// Returns this so construction, configuration and CreateTrials chain in one expression, as
		/// the data source does.
		/// </summary>
		public EFMatStroopDataset Configure(EFMatStroopDatasetConfig config)
		{
			Config = config;

			numberOfTrialsPerCondition = config.numberOfTrialsPerCondition;
			numberOfStimulusSizes = config.numberOfStimulusSizes;
			minVal = config.min;
			maxVal = config.max;
			minDiffVal = config.minDiff;

			return this;
		}

		public EFMatStroopDataset CreateTrials(string key, EFMatComparisonDatasetItem.StimType stimulus, bool isPractice)
		{
            // Order matters: the left pool is made by swapping the right pool, and the builders
            // then draw from both pools in turn, congruent first, then incongruent, then neutral.
            _largerRightValues = CreateLargerRightValues(minVal, maxVal, minDiffVal);

			_largerLeftValues = CreateLargerLeftValues(_largerRightValues);

			var congruentPairs = CreateCongruentPairs(_largerLeftValues,_largerRightValues);
			var incongruentPairs = CreateIncongruentPairs(_largerLeftValues,_largerRightValues);
			var neutralPairs = CreateNeutralPairs(_largerLeftValues,_largerRightValues);

			congruentPairs.Reset();
			incongruentPairs.Reset();
			neutralPairs.Reset();

            FillTrials(stimulus, congruentPairs, incongruentPairs, neutralPairs);

            DatasetId = key;
            // Count, from the base dataset, mirrors the number of trials just built, 60 with the
            // defaults.
            Count = Trials.Count;
            return this;
        }

		/// <summary>
		/// Lists every (i, j) within [min, max] with j at least i + minDiff, so the right number is
		/// always the larger. With min 2, max 6 and minDiff 2 this gives six pairs: (2,4), (2,5),
		/// (2,6), (3,5), (3,6), (4,6). If max - min is less than minDiff, the pool stays empty.
		/// </summary>
		private DepletableBag<(int, int)> CreateLargerRightValues(int min, int max, int minDiff)
		{
			var largerRightValues = new DepletableBag<(int, int)>();
			// AutoRefill is set because later passes draw up to 10 pairs from a pool that holds
			// six with the defaults.
			largerRightValues.AutoRefill = true;

			for (int i = min; i <= max; i++)
			{
				// Starting j at min + minDiff skips values that can never clear the gap; the check
				// below still filters each i.
				for (int j = min + minDiff; j <= max; j++)
				{
					if ((i + minDiff) <= j)
					{
						largerRightValues.Add((i, j));
					}
				}
			}
			return largerRightValues;
		}

		/// <summary>
		/// Copies every pair with its halves swapped, so (2,4) becomes (4,2) and the left number is
		/// the larger.
		/// </summary>
		private DepletableBag<(int, int)> CreateLargerLeftValues(DepletableBag<(int, int)> largerRightValues)
		{
			var largerLeftValues = new DepletableBag<(int, int)>();
			largerLeftValues.AutoRefill = true;

			foreach ((int, int) value in largerRightValues)
			{
				int min = value.Item1;
				int max = value.Item2;

				largerLeftValues.Add((max, min));
			}
			return largerLeftValues;
		}

		/// <summary>
		/// Congruent items show the larger number at the larger size. Each half loops
		/// numberOfTrialsPerCondition / numberOfStimulusSizes times with integer division, so 20 /
		/// 2 gives 10 left-larger and 10 right-larger items. A remainder is dropped, and
		/// numberOfStimulusSizes must be non-zero or the division throws.
		/// </summary>
		private DepletableBag<EFMatComparisonDatasetItem> CreateCongruentPairs(DepletableBag<(int, int)> largerLeftValues, DepletableBag<(int, int)> largerRightValues)
		{
			var congruentPairs = new DepletableBag<EFMatComparisonDatasetItem>();

			
			for (int i = 0; i < numberOfTrialsPerCondition / numberOfStimulusSizes; i++)
			{
				int num1;
				int num2;

				(num1, num2) = largerLeftValues.PopNext();

				congruentPairs.Add(new EFMatComparisonDatasetItem
				{
					problemType = EFMatComparisonDatasetItem.ProblemType.Congruent,
					numberPair = new EFMatComparisonNumberPair(num1, num2),
					leftStimulusSize = EFMatComparisonDatasetItem.StimulusSize.Large,
					rightStimulusSize = EFMatComparisonDatasetItem.StimulusSize.Small
				});
			}

			for (int i = 0; i < numberOfTrialsPerCondition / numberOfStimulusSizes; i++)
			{
				int num1;
				int num2;

				(num1, num2) = largerRightValues.PopNext();

				congruentPairs.Add(new EFMatComparisonDatasetItem
				{
					problemType = EFMatComparisonDatasetItem.ProblemType.Congruent,
					numberPair = new EFMatComparisonNumberPair(num1, num2),
					leftStimulusSize = EFMatComparisonDatasetItem.StimulusSize.Small,
					rightStimulusSize = EFMatComparisonDatasetItem.StimulusSize.Large
				});
			}
			return congruentPairs;
		}

		/// <summary>
		/// Incongruent items invert the size cue, drawing the larger number Small and the smaller
		/// one Large, 10 items per side with the defaults.
		/// </summary>
		private DepletableBag<EFMatComparisonDatasetItem> CreateIncongruentPairs(DepletableBag<(int, int)> largerLeftValues, DepletableBag<(int, int)> largerRightValues)
		{
			var incongruentPairs = new DepletableBag<EFMatComparisonDatasetItem>();

			for (int i = 0; i < numberOfTrialsPerCondition / numberOfStimulusSizes; i++)
			{
				int num1;
				int num2;

				(num1, num2) = largerLeftValues.PopNext();

				incongruentPairs.Add(new EFMatComparisonDatasetItem
				{
					problemType = EFMatComparisonDatasetItem.ProblemType.Incongruent,
					numberPair = new EFMatComparisonNumberPair(num1, num2),
					leftStimulusSize = EFMatComparisonDatasetItem.StimulusSize.Small,
					rightStimulusSize = EFMatComparisonDatasetItem.StimulusSize.Large
				});
			}

			for (int i = 0; i < numberOfTrialsPerCondition / numberOfStimulusSizes; i++)
			{
				int num1;
				int num2;

				(num1, num2) = largerRightValues.PopNext();

				incongruentPairs.Add(new EFMatComparisonDatasetItem
				{
					problemType = EFMatComparisonDatasetItem.ProblemType.Incongruent,
					numberPair = new EFMatComparisonNumberPair(num1, num2),
					leftStimulusSize = EFMatComparisonDatasetItem.StimulusSize.Large,
					rightStimulusSize = EFMatComparisonDatasetItem.StimulusSize.Small,
				});
			}

			return incongruentPairs;
		}

		/// <summary>
		/// Neutral items give both stimuli the same size, so size carries no cue. Four passes of
		/// numberOfTrialsPerCondition / (numberOfStimulusSizes * 2) items each, 20 / 4 = 5 with the
		/// defaults, cover left-larger and right-larger pairs at Small and at Large. This gives as
		/// many neutral items as each other condition.
		/// </summary>
		private DepletableBag<EFMatComparisonDatasetItem> CreateNeutralPairs(DepletableBag<(int, int)> largerLeftValues, DepletableBag<(int, int)> largerRightValues)
		{
			var neutralPairs = new DepletableBag<EFMatComparisonDatasetItem>();

			for (int i = 0; i < numberOfTrialsPerCondition / (numberOfStimulusSizes * 2); i++)
			{
				int num1;
				int num2;

				(num1, num2) = largerLeftValues.PopNext();

				neutralPairs.Add(new EFMatComparisonDatasetItem
				{
					problemType = EFMatComparisonDatasetItem.ProblemType.Neutral,
					numberPair = new EFMatComparisonNumberPair(num1, num2),
					leftStimulusSize = EFMatComparisonDatasetItem.StimulusSize.Small,
					rightStimulusSize = EFMatComparisonDatasetItem.StimulusSize.Small
				});
			}

			for (int i = 0; i < numberOfTrialsPerCondition / (numberOfStimulusSizes * 2); i++)
			{
				int num1;
				int num2;

				(num1, num2) = largerLeftValues.PopNext();

				neutralPairs.Add(new EFMatComparisonDatasetItem
				{
					problemType = EFMatComparisonDatasetItem.ProblemType.Neutral,
					numberPair = new EFMatComparisonNumberPair(num1, num2),
					leftStimulusSize = EFMatComparisonDatasetItem.StimulusSize.Large,
					rightStimulusSize = EFMatComparisonDatasetItem.StimulusSize.Large
				});
			}

			for (int i = 0; i < numberOfTrialsPerCondition / (numberOfStimulusSizes * 2); i++)
			{
				int num1;
				int num2;

				(num1, num2) = largerRightValues.PopNext();

				neutralPairs.Add(new EFMatComparisonDatasetItem
				{
					problemType = EFMatComparisonDatasetItem.ProblemType.Neutral,
					numberPair = new EFMatComparisonNumberPair(num1, num2),
					leftStimulusSize = EFMatComparisonDatasetItem.StimulusSize.Small,
					rightStimulusSize = EFMatComparisonDatasetItem.StimulusSize.Small
				});
			}

			for (int i = 0; i < numberOfTrialsPerCondition / (numberOfStimulusSizes * 2); i++)
			{
				int num1;
				int num2;

				(num1, num2) = largerRightValues.PopNext();

				neutralPairs.Add(new EFMatComparisonDatasetItem
				{
					problemType = EFMatComparisonDatasetItem.ProblemType.Neutral,
					numberPair = new EFMatComparisonNumberPair(num1, num2),
					leftStimulusSize = EFMatComparisonDatasetItem.StimulusSize.Large,
					rightStimulusSize = EFMatComparisonDatasetItem.StimulusSize.Large
				});
			}

			return neutralPairs;
		}

		/// <summary>
		/// Orders all built items into Trials. After the first trial, each step pops a flag from a
		/// bag holding equal numbers of true and false: true asks for a different problem type and
		/// false for the same one. When the wanted bag is empty, the draw falls back to the others.
		/// Each stored trial is a new item that adds the given stimType to the drawn pair, sizes
		/// and type.
		/// </summary>
		private void FillTrials(EFMatComparisonDatasetItem.StimType stimType, DepletableBag<EFMatComparisonDatasetItem> congruentPairs, DepletableBag<EFMatComparisonDatasetItem> incongruentPairs, DepletableBag<EFMatComparisonDatasetItem> neutralPairs)
        {
            Trials = new List<EFMatComparisonDatasetItem>();

            var totalMatrixTrials = congruentPairs.Count + incongruentPairs.Count + neutralPairs.Count;

            var alternateValueSelectors = new DepletableBag<bool>();
            // With 60 items this adds 30 true and 30 false flags. An odd total still leaves enough
            // flags, since only total - 1 are popped.
            for (var i = 0; i < (totalMatrixTrials / 2); i++)
            {
                alternateValueSelectors.Add(true);
                alternateValueSelectors.Add(false);
            }

            // Records the type of every placed trial; only the entry just before the current index
            // is read, to steer the next draw.
            var problemTypes = new EFMatComparisonDatasetItem.ProblemType[totalMatrixTrials];

            // Picks the first trial's type at random; any value that doesn't match one of the
            // three cases goes to the neutral bag through default.
            var startType = (EFMatComparisonDatasetItem.ProblemType) rand.Next(0, 3);

            DepletableBag<EFMatComparisonDatasetItem> initialProblemTypeBag;
            switch (startType)
            {
                case EFMatComparisonDatasetItem.ProblemType.Congruent:
                    initialProblemTypeBag = congruentPairs;
                    break;
                case EFMatComparisonDatasetItem.ProblemType.Incongruent:
                    initialProblemTypeBag = incongruentPairs;
                    break;
                case EFMatComparisonDatasetItem.ProblemType.Neutral:
                    initialProblemTypeBag = neutralPairs;
                    break;
                default:
                    initialProblemTypeBag = neutralPairs;
                    break;
            }


            var firstTrial = initialProblemTypeBag.PopNext();


            // The type comes from the popped item, so the record reflects what was actually
            // placed.
            problemTypes[0] = firstTrial.problemType;

            Trials.Add(new EFMatComparisonDatasetItem
            {
                stimType = stimType,
                numberPair = firstTrial.numberPair,
                leftStimulusSize = firstTrial.leftStimulusSize,
                rightStimulusSize = firstTrial.rightStimulusSize,
                problemType = firstTrial.problemType
            });

            // Given a starting value so the variable is definitely assigned on the default paths,
            // where no TryPopNext runs.
            EFMatComparisonDatasetItem item = firstTrial;
            for (int i = 1; i < totalMatrixTrials; i++)
			{
				var alternateValue = alternateValueSelectors.PopNext();

				var lastTrialType = problemTypes[i - 1];
				// A true flag asks for a change of type: the two other types are tried in an order
				// set by a coin flip, and the previous type is used only when both are empty.
				if (alternateValue)
				{
					// For example, after a Congruent trial, 0 tries incongruent then neutral,
					// while 1 tries neutral then incongruent.
					var alternateDifficulty = rand.Next(0, 2);
					switch (lastTrialType)
					{
						case EFMatComparisonDatasetItem.ProblemType.Congruent:
							switch (alternateDifficulty)
							{
								case 0:
									if (!incongruentPairs.TryPopNext(out item))
									{
										if (!neutralPairs.TryPopNext(out item))
										{
											congruentPairs.TryPopNext(out item);
										}
									}
									break;
								case 1:
									if (!neutralPairs.TryPopNext(out item))
									{
										if (!incongruentPairs.TryPopNext(out item))
										{
											congruentPairs.TryPopNext(out item);
										}
									}
									break;
							}
							break;
						case EFMatComparisonDatasetItem.ProblemType.Incongruent:
							switch (alternateDifficulty)
							{
								case 0:
									if (!neutralPairs.TryPopNext(out item))
									{
										if (!congruentPairs.TryPopNext(out item))
										{
											incongruentPairs.TryPopNext(out item);
										}
									}
									break;
								case 1:
									if (!congruentPairs.TryPopNext(out item))
									{
										if (!neutralPairs.TryPopNext(out item))
										{
											incongruentPairs.TryPopNext(out item);
										}
									}
									break;
							}
							break;
						case EFMatComparisonDatasetItem.ProblemType.Neutral:
							switch (alternateDifficulty)
							{
								case 0:
									if (!congruentPairs.TryPopNext(out item))
									{
										if (!incongruentPairs.TryPopNext(out item))
										{
											neutralPairs.TryPopNext(out item);
										}
									}
									break;
								case 1:
									if (!incongruentPairs.TryPopNext(out item))
									{
										if (!congruentPairs.TryPopNext(out item))
										{
											neutralPairs.TryPopNext(out item);
										}
									}
									break;
							}
							break;
						default:
							Debug.Log(string.Format("Unrecognized ProblemType: {0}", lastTrialType));
							break;
					}
				}
				else
				{
					// A false flag repeats the previous type while its bag lasts, then falls back
					// in a fixed order: congruent to incongruent to neutral, incongruent to
					// neutral to congruent, neutral to congruent to incongruent.
					switch (lastTrialType)
					{
						case EFMatComparisonDatasetItem.ProblemType.Congruent:
							if (!congruentPairs.TryPopNext(out item))
							{
								if (!incongruentPairs.TryPopNext(out item))
								{
									neutralPairs.TryPopNext(out item);
								}
							}
							break;
						case EFMatComparisonDatasetItem.ProblemType.Incongruent:
							if (!incongruentPairs.TryPopNext(out item))
							{
								if (!neutralPairs.TryPopNext(out item))
								{
									congruentPairs.TryPopNext(out item);
								}
							}
							break;
						case EFMatComparisonDatasetItem.ProblemType.Neutral:
							if (!neutralPairs.TryPopNext(out item))
							{
								if (!congruentPairs.TryPopNext(out item))
								{
									incongruentPairs.TryPopNext(out item);
								}
							}
							break;
						default:
							Debug.Log(string.Format("Unrecognized ProblemType: {0}", lastTrialType));
							break;
					}

					
				}
				
				// A fresh item is stored rather than the pooled one, carrying the stimType that
				// the builders never set.
				Trials.Add(new EFMatComparisonDatasetItem
				{
					stimType = stimType,
					numberPair = item.numberPair,
					leftStimulusSize = item.leftStimulusSize,
					rightStimulusSize = item.rightStimulusSize,
					problemType = item.problemType
				});

				

				// Recorded so the next choice follows the type actually placed, which can differ
				// from the one asked for once bags run out.
				problemTypes[i] = item.problemType;
			}

		}
	}

}
