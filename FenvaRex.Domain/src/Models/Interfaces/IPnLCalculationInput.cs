/*
 * The market and direction passed to a PnL calculation.
 */
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Models.Interfaces
{
	public interface IPnLCalculationInput
	{
		IMarket Market { get; }
		Direction Direction { get; }
	}
}
