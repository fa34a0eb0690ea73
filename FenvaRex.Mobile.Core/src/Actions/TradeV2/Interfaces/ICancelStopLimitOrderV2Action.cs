using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;

namespace FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces
{
    /// <summary>
    /// What callers of CancelStopLimitOrderV2Action use of it.
    /// </summary>
    public interface ICancelStopLimitOrderV2Action : IGuardedResultAction<ICancelStopLimitOrderV2ActionParams, IPlaceOrderV2Response>
    {
    }
}
