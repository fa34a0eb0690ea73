using FenvaRex.Mobile.Core.Models.Trade;

namespace FenvaRex.Mobile.Core.DataRepository.AssociatedPosition
{
    /// <summary>
    /// Builds what a request on an associated order needs besides its id.
    /// </summary>
    public class PositionFactory
    {
        public OnBoardingCorrelation GetOnBoardingCorrelation(AssociatedOrder associatedOrder) =>
            new OnBoardingCorrelation(associatedOrder.TradingAccountId, associatedOrder.Order.Market.Id);
    }
}
