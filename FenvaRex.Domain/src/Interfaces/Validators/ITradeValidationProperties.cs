/*
 * Holds the core validation inputs: the market and a nullable quantity.
 */
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Interfaces.Validators
{
    public interface ITradeValidationProperties
    {
        IMarket Market { get; }
        decimal? Quantity { get; }
    }
}
