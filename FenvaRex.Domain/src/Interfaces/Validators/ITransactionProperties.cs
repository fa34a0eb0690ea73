/*
 * Inputs for checking a transaction: the market, direction, hedge selection and an optional
 * quantity.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Interfaces.Validators
{
    public interface ITransactionProperties
    {
        IMarket Market { get; }
        decimal? Quantity { get; }
        Direction Direction { get; }
        bool IsHedgeSelected { get; }
    }
}
