/*
 * Adds the last available-to-trade value and the required margin, both as Money, to the trade
 * validation inputs.
 */
using FenvaRex.Domain.Models;

namespace FenvaRex.Domain.Interfaces.Validators
{
    public interface ISimulationTradeValidationProperties : ITransactionProperties, ITradeValidationProperties
    {
        Money LastAvailableToTradeValue { get; }
        Money RequiredMargin { get; }
    }
}
