/*
 * Abstract source of comparison datasets: Configure stores the config and then calls
 * CreateDataSets, so subclasses can build from it, and DatasetWithKey looks a dataset up
 * afterwards.
 */
namespace EFMatComparison
{
	public abstract class EFMatComparisonDataSource
	{
		public EFMatComparisonDataSourceConfig Config { get; protected set; }

		public EFMatComparisonDataSource Configure(EFMatComparisonDataSourceConfig config)
		{
			Config = config;
			CreateDataSets();
			return this;
		}

		protected abstract void CreateDataSets();

		public abstract EFMatComparisonDataset DatasetWithKey(string key);
	}
}
