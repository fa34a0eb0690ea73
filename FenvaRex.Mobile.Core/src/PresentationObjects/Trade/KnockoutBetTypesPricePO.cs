using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Trade
{
    /// <summary>
    /// A knockout market's prices for one bet type: the price it opens at when bought and when sold.
    /// </summary>
    public class KnockoutBetTypesPricePO : POBase
    {
        private readonly IFormattedDecimal _buyPrice;
        private readonly IFormattedDecimal _sellPrice;

        public KnockoutBetTypesPricePO(IFormattedDecimal buyPrice, IFormattedDecimal sellPrice)
        {
            _buyPrice = buyPrice;
            _sellPrice = sellPrice;
        }

        public IFormattedDecimal GetBetTypePrice(bool isBuy) => isBuy ? _buyPrice : _sellPrice;
    }
}
