/*
 * Base for turning dataset trials into stimulus settings: Configure stores the config holding the
 * dataset and calls CreateConfigs, after which the caller sets trialIndex and calls
 * UpdateConfiguration for each trial.
 */
namespace EFMatComparison
{
	public abstract class EFMatComparisonItemConfigurator
	{
		public int trialIndex;

		protected EFMatComparisonDatasetItem _trial;

		public EFMatComparisonItemConfiguratorConfig Config { get; protected set; }

		public EFMatComparisonItemConfigurator Configure(EFMatComparisonItemConfiguratorConfig config)
		{
			Config = config;
			CreateConfigs();
			return this;
		}

		protected abstract void CreateConfigs();

		public abstract void UpdateConfiguration();

		public EFMatComparisonDatasetItem Trial()
		{
			return _trial;
		}
	}
}
