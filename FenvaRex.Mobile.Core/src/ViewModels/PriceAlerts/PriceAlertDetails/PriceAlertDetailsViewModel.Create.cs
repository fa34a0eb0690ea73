using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Models.Chart;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts;

namespace FenvaRex.Mobile.Core.ViewModels.PriceAlerts.PriceAlertDetails
{
    public partial class PriceAlertDetailsViewModel
    {
        public int MarketId => MarketPO.Id;

        public string Name => MarketPO.Name;

        /// <summary>
        /// The screen's market as a tradable option, on the side picked; the market carries no
        /// tick size or financing here.
        /// </summary>
        public ProductOptionPO ProductOption
        {
            get
            {
                var market = MarketPO.Market;
                return new ProductOptionPO(market.Id, market.Id, market.GetPricePrecision(), market.WebMinSize, market.MaxSize,
                    null, null, null, null, null, false)
                {
                    Market = market,
                    Direction = _directionSelection?.SelectedDirection ?? Direction.Buy
                };
            }
        }
    }
}
