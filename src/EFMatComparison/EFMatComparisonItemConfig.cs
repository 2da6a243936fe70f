/*
 * Display settings for one stimulus: number or shape, size, value and indexes.
 */
namespace EFMatComparison
{
	public class EFMatComparisonItemConfig
	{
		public bool isNumber;
		public bool isShape;
		public bool isLarge;
		public int numValue;
		public int shapeIndex;
		public int imageIndex;
	}
}
