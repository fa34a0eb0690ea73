using System;
using System.Globalization;
using System.Linq;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.ViewModels.Trade;

namespace FenvaRex.Mobile.Core.Extensions
{
    public static class TradeActionExtensions
    {
        /// <summary>
        /// The confirmation's parameters of a trade placed from these parameters.
        /// </summary>
        public static object WithPlacedOrder(this ITradeParameters parameters, ITradeOrder placedOrder) =>
            new TransactionConfirmationPrepareParams<IPosition>(true, parameters.Market, default, default, placedOrder);

        /// <summary>
        /// A confirmation holds the quote only as the placed order's answer: there is nothing open to cancel.
        /// </summary>
        public static void CancelQuote<T>(this TransactionConfirmationPrepareParams<T> parameters) where T : FenvaRex.Domain.Models.Interfaces.Base.ITransactionResultBase
        {
        }

        /// <summary>
        /// The number of decimals the market's price is quoted with.
        /// </summary>
        public static int TickDecimalPlaces(this IMarket market) =>
            market.MarketPrice == null ? 0 : BitConverter.GetBytes(decimal.GetBits(market.MarketPrice.BuyPrice)[3])[2];

        /// <summary>
        /// The location with each set property of the parameters appended as a query parameter.
        /// </summary>
        public static string AppendParameters(this string location, object parameters)
        {
            var query = parameters.GetType().GetProperties()
                .Select(property => (property.Name, Value: property.GetValue(parameters)))
                .Where(pair => pair.Value != null)
                .Select(pair => $"{Uri.EscapeDataString(pair.Name)}={Uri.EscapeDataString(Convert.ToString(pair.Value, CultureInfo.InvariantCulture))}");
            return location + (location.Contains('?') ? "&" : "?") + string.Join("&", query);
        }
    }
}
