/*
 * Base for a dataset, whose Count is the number of trials a task steps through.
 */
namespace EFMatComparison
{
	public abstract class EFMatComparisonDataset
	{
		public int Count { get; protected set; }
	}
}
