/*
 * Holds the trial counts and number range that the data source copies into each dataset's config.
 */
using EFMatComparison;

namespace EFMatStroop
{
    public class EFMatStroopDataSourceConfig : EFMatComparisonDataSourceConfig
    {
        public int numberOfTrialsPerCondition;
        public int numberOfStimulusSizes;
        public int min;
        public int max;
        public int minDiff;
    }
}
