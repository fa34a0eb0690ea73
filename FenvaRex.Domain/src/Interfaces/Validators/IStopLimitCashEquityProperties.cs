/*
 * Supplies a nullable price and a nullable quantity for validation.
 */
using FenvaRex.Domain.Models;

namespace FenvaRex.Domain.Interfaces.Validators
{
    public interface IStopLimitCashEquityProperties
    {
        decimal? Price { get; }
        decimal? Quantity { get; }
    }
}
