namespace FenvaRex.Domain.Interfaces.Validators
{
    /// <summary>
    /// The properties of a transaction that can carry a stop loss.
    /// </summary>
    public interface ITransactionPropertiesWithStopLoss : ITransactionProperties
    {
    }
}
