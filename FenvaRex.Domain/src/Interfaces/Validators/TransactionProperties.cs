/*
 * Record that carries a transaction's market, optional quantity, direction and hedge flag.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Interfaces.Validators;

public record TransactionProperties(
    IMarket Market,
    decimal? Quantity,
    Direction Direction,
    bool IsHedgeSelected) : ITransactionProperties
{
    /// <summary>
    /// Redeclared with a setter, so Direction alone can change after construction.
    /// </summary>
    public Direction Direction { get; set; } = Direction;
}
