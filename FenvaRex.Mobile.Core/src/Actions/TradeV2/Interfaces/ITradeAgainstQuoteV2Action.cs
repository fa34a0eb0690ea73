using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces
{
    /// <summary>
    /// What callers of TradeAgainstQuoteV2Action use of it.
    /// </summary>
    public interface ITradeAgainstQuoteV2Action : IGuardedResultAction<ITradeAgainstQuoteV2ActionParams, IPlaceOrderV2Response>
    {
    }
}
