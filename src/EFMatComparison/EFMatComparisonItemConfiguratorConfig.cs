/*
 * Settings for an item configurator: the dataset whose trials it lays out.
 */
namespace EFMatComparison
{
	public class EFMatComparisonItemConfiguratorConfig
	{
		public EFMatComparisonDataset dataset;
	}
}
