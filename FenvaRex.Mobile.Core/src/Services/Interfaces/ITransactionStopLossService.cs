using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// Works out the stop request's trigger and trailing distance from a stop loss option.
    /// </summary>
    public interface ITransactionStopLossService
    {
        decimal? GetTriggerPrice(IStopLossSelectableTransactionOption stopLossTransactionOption);

        decimal? GetTrailingDistance(IStopLossSelectableTransactionOption stopLossTransactionOption);
    }
}
