using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Extensions;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    /// <summary>
    /// What the trade simulations (from the server, and a knockout's) call on the services and the market.
    /// </summary>
    public static class TradeSimulationExtensions
    {
        public static Task<ITradeSimulation> Run(this ISimulateTradeFromApiAction action, ITradeSimulationParams parameter, CancellationToken cancellationToken = default) =>
            action.ExecuteGuarded(parameter, cancellationToken);

        public static ITradeSimulation Calculate(this ITradeSimulationCalculator calculator, TradeSimulationTransaction transaction) =>
            calculator.Calculate(transaction.Quantity, transaction.Direction, transaction.Market, transaction.Response);

        /// <summary>
        /// The value of two price ticks.
        /// </summary>
        public static decimal GetValueX2(this ITradeSimulationCalculator calculator, decimal priceTick) => priceTick * 2;

        /// <summary>
        /// The interesting items stored under the key (none when there is none).
        /// </summary>
        public static IEnumerable<InterestingItem> Get(this IInterestingItemsRepository repository, string key) =>
            repository.GetItem(key) is string value ? new[] { new InterestingItem(key, value) } : null;

        /// <summary>
        /// The value with the decimals asked for (amounts of the currency with the given id).
        /// </summary>
        public static string GetFormattedTransactionValueStringForDecimal(this ITransactionService transactionService, decimal value, int currencyId, int decimals) =>
            value.ToString($"N{decimals}");

        extension(IMarket market)
        {
            /// <summary>
            /// The smallest step of the market's price.
            /// </summary>
            public decimal PriceTick => 1m / (decimal)System.Math.Pow(10, market.TickDecimalPlaces());

            /// <summary>
            /// The id of the currency the market's values are in.
            /// </summary>
            public int AccountCurrency => market.MarketCurrencyId;

            public System.DateTime? RealExpiry => market.ExpiryUtc;

            /// <summary>
            /// No market data of this tree carries a knockout market's margins.
            /// </summary>
            public KnockoutMargins KnockoutMargins => null;
        }
    }

    /// <summary>
    /// A stored interesting item: its key and value.
    /// </summary>
    public record InterestingItem(string Key, string Value);
}
