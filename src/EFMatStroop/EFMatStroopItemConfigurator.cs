/*
 * Turns one trial of the built dataset into settings for the left and right stimulus and checks
 * answers against it. CreateConfigs must create both stimulus configs before UpdateConfiguration
 * runs. UpdateConfiguration loads the trial at trialIndex and fills each side, with the first
 * number on the left and the second on the right. For non-number stimuli, each side also gets one
 * random distinct image slot per unit of its value.
 */
using System;
using EFMatComparison;
using System.Collections.Generic;


namespace EFMatStroop
{
    public class EFMatStroopDatasetConfig
    {
        public int numberOfTrialsPerCondition;
        public int numberOfStimulusSizes;
        public int min;
        public int max;
        public int minDiff;
    }


    public class EFMatStroopItemConfigurator : EFMatComparisonItemConfigurator
    {
        protected Random rand = new Random();

        private EFMatStroopItemConfiguratorConfig _config => Config as EFMatStroopItemConfiguratorConfig;

        public EFMatStroopItemConfig StimulusLeft { get; protected set; }
        public EFMatStroopItemConfig StimulusRight { get; protected set; }

        protected override void CreateConfigs()
        {
            // The same two configs are reused and rewritten for every trial.
            if (StimulusLeft == null) StimulusLeft = new EFMatStroopItemConfig();
            if (StimulusRight == null) StimulusRight = new EFMatStroopItemConfig();
        }

        public override void UpdateConfiguration()
        {
            SetTrial(trialIndex);
            SetStims();
        }

        protected virtual void SetTrial(int trialIndex)
        {
            var dataSet = Config.dataset as EFMatStroopDataset;
            _trial = dataSet.Trials[trialIndex];
        }

        void SetStims()
        {
            SetStim(StimulusLeft, (int)_trial.numberPair.Number1Value, _trial.leftStimulusSize, _trial.stimType);
            SetStim(StimulusRight, (int)_trial.numberPair.Number2Value, _trial.rightStimulusSize, _trial.stimType);
        }

        void SetStim(EFMatStroopItemConfig itemConfig, int numValue, EFMatComparisonDatasetItem.StimulusSize stimulusSize, EFMatComparisonDatasetItem.StimType stimType)
        {
            itemConfig.isNumber = stimType == EFMatComparisonDatasetItem.StimType.Numbers;
            itemConfig.numValue = numValue;
            itemConfig.isShape = stimType == EFMatComparisonDatasetItem.StimType.Dots;
            itemConfig.shapeIndex = 0;
            itemConfig.isLarge = stimulusSize == EFMatComparisonDatasetItem.StimulusSize.Large;
            itemConfig.imageIndex = 0;

            if (itemConfig.isNumber)
                return;

            itemConfig.RandomImageLocations = RandomImageLocations(numValue, _config.imageSlotCount);
        }

        /// <summary>
        /// Draws slot indices in [0, imageSlotCount) until numValue distinct ones are held, and the
        /// set absorbs repeats. The loop ends only if numValue is at most imageSlotCount; for
        /// example, value 4 with 6 slots might give {0, 2, 3, 5}.
        /// </summary>
        private HashSet<int> RandomImageLocations(int numValue, int imageSlotCount)
        {
            HashSet<int> imageLocations = new HashSet<int>();
            while (imageLocations.Count < numValue)
            {
                imageLocations.Add(rand.Next(0, imageSlotCount));
            }
            return imageLocations;
        }

        /// <summary>
        /// Correct when the chosen value equals the larger of the pair, compared exactly as floats;
        /// generated pairs differ by at least minDiff.
        /// </summary>
        public bool IsCorrect(float selectedValue)
        {
            float highestValue;
            float number1Value = Trial().numberPair.Number1Value;
            float number2Value = Trial().numberPair.Number2Value;
            highestValue = number1Value > number2Value ? number1Value : number2Value;

            if (selectedValue == highestValue)
            {
                return true;
            }
            return false;
        }

    }
}
