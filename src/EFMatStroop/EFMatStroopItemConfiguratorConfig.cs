/*
 * Sets how many image slots each stimulus has, the exclusive bound for slot indices.
 */
using EFMatComparison;

namespace EFMatStroop
{
	public class EFMatStroopItemConfiguratorConfig : EFMatComparisonItemConfiguratorConfig
	{
		public int imageSlotCount = 6;
    }
}
