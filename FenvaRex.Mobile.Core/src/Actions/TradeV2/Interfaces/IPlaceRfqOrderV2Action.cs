using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces
{
    /// <summary>
    /// What callers of PlaceRfqOrderV2Action use of it.
    /// </summary>
    public interface IPlaceRfqOrderV2Action : IGuardedResultAction<IPlaceRfqOrderV2ActionParams, IPlaceOrderResponse>
    {
    }
}
