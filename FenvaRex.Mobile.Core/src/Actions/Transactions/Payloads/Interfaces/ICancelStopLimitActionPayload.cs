using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Payloads.Interfaces
{
    /// <summary>
    /// Payload describing what changes should be applied to the position.
    /// </summary>
    public interface ICancelStopLimitActionPayload
    {
        /// <summary>
        /// The incoming take profit option which contains the relative TP data.  This may be <c>null</c> if TP and relative TP was not previously enabled.  In this case, TP will be set to the default value when the trade is completed.
        /// </summary>
        ITakeProfitSelectableTransactionOption TakeProfitOption { get; }

        /// <summary>
        /// The incoming stop loss option which contains the relative SL data.  This may be <c>null</c> if SL and relative SL was not previously enabled.  In this case, SL will be set to the default value when the trade is completed.
        /// </summary>
        IStopLossSelectableTransactionOption StopLossOption { get; }

        /// <summary>
        /// The market settings type whether is normal or crypto, it will be used to identify the default TP and SL values.
        /// </summary>
        MarketSettingsType MarketSettingsType { get; }

        /// <summary>
        /// Indicates whether the cancel operation should be executed.
        /// </summary>
        bool ShouldCancel { get; }

        /// <summary>
        /// Indicates whether the update operation should be executed.
        /// </summary>
        bool ShouldUpdate { get; }
    }
}
