using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2;

namespace FenvaRex.Mobile.Core.Actions.TradeV2
{
    public partial class GetEstimatedQuantityAction
    {
        /// <summary>
        /// The quantity a value in the account's currency buys or sells at the market's price for the direction:
        /// the value is converted into the market's currency first; no value, no price or no rate, no estimate.
        /// </summary>
        protected override Task<decimal?> Execute(GetEstimatedQuantityActionParam parameter, CancellationToken cancellationToken = default)
        {
            var market = parameter.Market;
            if (parameter.NotionalValue == null || market?.MarketPrice == null)
            {
                return Task.FromResult<decimal?>(null);
            }

            var notionalValue = parameter.NotionalValue.Value + DefaultNotionalBuffer;
            var accountCurrency = _currencyRepository.FindAccountCurrency();
            if (accountCurrency != null && accountCurrency.Id != market.MarketCurrencyId)
            {
                var rate = _fxConversionRepository.Find(accountCurrency.Id, market.MarketCurrencyId, parameter.Direction);
                if (rate == null)
                {
                    return Task.FromResult<decimal?>(null);
                }

                notionalValue *= rate.Value;
            }

            var price = parameter.Direction == Direction.Sell ? market.MarketPrice.SellPrice : market.MarketPrice.BuyPrice;
            return Task.FromResult<decimal?>(_quantityFromNotionalValueCalculator.Calculate(notionalValue, price, market.GetFeesForDirection(parameter.Direction)));
        }
    }
}
