namespace EFMatComparison
{
	public class EFMatComparisonDatasetItem
	{
		public enum StimType
		{
			Numbers,
			Dots
		}

		public enum StimulusSize
		{
			Small,
			Large
		}

		/// <summary>
		/// Congruent, Incongruent and Neutral stay the first three values: trials pick a random
		/// starting type by casting 0..2.
		/// </summary>
		public enum ProblemType
		{
			Congruent,
			Incongruent,
			Neutral
		}

		public StimType stimType;
		public ProblemType problemType;
		public EFMatComparisonNumberPair numberPair;
		public StimulusSize leftStimulusSize;
		public StimulusSize rightStimulusSize;
	}
}
