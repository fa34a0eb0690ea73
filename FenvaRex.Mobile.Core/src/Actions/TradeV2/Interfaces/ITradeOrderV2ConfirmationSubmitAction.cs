using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using SOLRIRO.DebugTools.Helpers;

namespace FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces
{
    /// <summary>
    /// What callers of TradeOrderV2ConfirmationSubmitAction use of it.
    /// </summary>
    public interface ITradeOrderV2ConfirmationSubmitAction : IGuardedResultAction<Func<System.Threading.Tasks.Task<IPlaceOrderV2Response>>, IPlaceOrderV2Response>
    {
    }
}
