/*
 * Settings handed to a data source's Configure: which stimulus kind trials use.
 */
namespace EFMatComparison
{
	public class EFMatComparisonDataSourceConfig
	{
		public EFMatComparisonDatasetItem.StimType stimType;
	}
}
