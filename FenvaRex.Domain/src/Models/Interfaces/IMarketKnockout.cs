/*
 * Knockout settings for a market: its bull or bear side, the PairedMarket value, and the knockout
 * increment and minimum distance, each with its units.
 */
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Models.Interfaces
{
	public interface IMarketKnockout
	{
		string BullBear { get; }
		int PairedMarket { get; }
		decimal? KnockoutIncrement { get; }
		KnockoutDistanceUnits KnockoutIncrementUnits { get; }
		int KnockoutLevels { get; }
		decimal? KnockoutMinDistance { get; }
		KnockoutDistanceUnits KnockoutMinDistanceUnits { get; }
	}
}
