using FenvaRex.Domain.Models.Enums;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// A trailing stop is sent with its distance in points and no trigger; any other stop with the
    /// price the option holds.
    /// </summary>
    public class TransactionStopLossService : ITransactionStopLossService
    {
        public decimal? GetTriggerPrice(IStopLossSelectableTransactionOption stopLossTransactionOption) =>
            stopLossTransactionOption.StopLossType == StopLossType.Trailing ? null : stopLossTransactionOption.PriceValue;

        public decimal? GetTrailingDistance(IStopLossSelectableTransactionOption stopLossTransactionOption) =>
            stopLossTransactionOption.StopLossType == StopLossType.Trailing ? stopLossTransactionOption.PointsForTrailingValue : null;
    }
}
