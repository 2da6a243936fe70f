/*
 * Immutable pair of values one trial compares; the tests show the first goes left and the second
 * right.
 */
namespace EFMatComparison
{
	public class EFMatComparisonNumberPair
	{
		public float Number1Value { get; }
		public float Number2Value { get; }

		public EFMatComparisonNumberPair(float number1Value, float number2Value)
		{
			Number1Value = number1Value;
			Number2Value = number2Value;
		}
	}
}
