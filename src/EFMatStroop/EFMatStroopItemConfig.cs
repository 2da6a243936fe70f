/*
 * Per-stimulus settings plus, for non-number stimuli, the distinct image slots to fill.
 */
using EFMatComparison;
using System.Collections.Generic;

namespace EFMatStroop
{
	public class EFMatStroopItemConfig : EFMatComparisonItemConfig
	{
		public HashSet<int> RandomImageLocations { get; set; }
    }
}
