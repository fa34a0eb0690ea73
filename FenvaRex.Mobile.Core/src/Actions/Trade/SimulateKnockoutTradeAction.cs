/*
 * Runs the API trade simulation and, for opening trades on knockout markets, replaces its margin
 * figures with values derived from a configured knockout-margin item. The result is returned
 * unchanged in several cases: the simulation is null or has an error, the trade is not an open,
 * the market option is not off-specific or is on-specific, or the item is missing. The value "sg"
 * uses a tick-based margin with a 1.1 multiplier. The value "true" uses the market's knockout
 * margins. For any item value that passes the guard, the stake is then recomputed from the price
 * tick and the margin stake, and its sign is set by direction.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    public partial class SimulateKnockoutTradeAction : GuardedResultAction<ITradeSimulationParams, ITradeSimulation>, ISimulateKnockoutTradeAction
    {
        private const string KOMarginSimulationTrue = "true";
        private const string KOMarginSimulationSingapore = "sg";
        private static readonly decimal KOMarginSimulationSingaporeMultiplier = 1.1M;
        
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly ITradeSimulationCalculator _tradeSimulationCalculator;
        private readonly ITransactionService _transactionService;
        private readonly ISimulateTradeFromApiAction _simulateTradeFromApiAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SimulateKnockoutTradeAction(IInterestingItemsRepository interestingItemsRepository,
                                           ITradeSimulationCalculator tradeSimulationCalculator,
                                           ITransactionService transactionService,
                                           ISimulateTradeFromApiAction simulateTradeFromApiAction)
        {
            _interestingItemsRepository = interestingItemsRepository;
            _tradeSimulationCalculator = tradeSimulationCalculator;
            _transactionService = transactionService;
            _simulateTradeFromApiAction = simulateTradeFromApiAction;
        }

        #region Overrides of GuardedResultAction

        protected override async Task<ITradeSimulation> ExecuteInternal(ITradeSimulationParams parameter, CancellationToken cancellationToken = default)
        {
            var simulation = await _simulateTradeFromApiAction.Run(parameter, cancellationToken);
            var koMarginSimulation = _interestingItemsRepository.Get(FenvaRex.Domain.Constants.InterestingItems.SimulateKnockoutMargin)?.FirstOrDefault();

            // Each of these conditions returns the API result as it stands, with no margin or
            // stake changes.
            if (simulation == null ||
                simulation.Error != null ||
                simulation.TradeDetails.Type != TradeType.Open ||
                !parameter.MarketOption.IsOffSpecific() ||
                parameter.MarketOption.IsOnSpecific() ||
                koMarginSimulation == null)
            {
                return simulation;
            }

            switch (koMarginSimulation.Value)
            {
                case KOMarginSimulationSingapore:

                    // For example, if GetValueX2 gives 50, the margin stake becomes 55.
                    // RequiredMargin is fixed at 1, the ratio shown for this mode.
                    simulation.TradeDetails.RequiredMarginStake = _tradeSimulationCalculator.GetValueX2(parameter.MarketData.PriceTick) * KOMarginSimulationSingaporeMultiplier;
                    simulation.TradeDetails.RequiredMargin = 1;
                    simulation.TradeDetails.RequiredMarginDesc = simulation.TradeDetails.RequiredMarginStake.ToString();

                    // Required is formatted with 0 decimals and RequiredDesc with 2, in the
                    // account currency.
                    simulation.TradeDetails.ClientPositionOverview.Margin.Required =
                        _transactionService.GetFormattedTransactionValueStringForDecimal(simulation.TradeDetails.RequiredMargin, parameter.MarketData.AccountCurrency, 0);

                    simulation.TradeDetails.ClientPositionOverview.Margin.RequiredDesc =
                        _transactionService.GetFormattedTransactionValueStringForDecimal(simulation.TradeDetails.RequiredMarginStake, parameter.MarketData.AccountCurrency, 2);

                    break;

                case KOMarginSimulationTrue:
                    // A market with a real expiry uses AnyKnockOutMargin; otherwise
                    // PosTenKnockOutMargin is used.
                    simulation.TradeDetails.RequiredMarginStake = parameter.MarketData.RealExpiry.HasValue ? parameter.MarketData.KnockoutMargins.AnyKnockOutMargin : parameter.MarketData.KnockoutMargins.PosTenKnockOutMargin;
                    // Here the stake is a percentage. A stake of 20 gives a RequiredMargin of 5
                    // and a description of 0.2 in "P2" percent format followed by "x". A stake of
                    // 0 throws DivideByZeroException.
                    simulation.TradeDetails.RequiredMargin = 100 / simulation.TradeDetails.RequiredMarginStake;
                    simulation.TradeDetails.RequiredMarginDesc = $"{(simulation.TradeDetails.RequiredMarginStake / 100.0M).ToString("P2")}x";
                    
                    simulation.TradeDetails.ClientPositionOverview.Margin.Required =
                        _transactionService.GetFormattedTransactionValueStringForDecimal(simulation.TradeDetails.RequiredMargin, parameter.MarketData.AccountCurrency, 0);
                    simulation.TradeDetails.ClientPositionOverview.Margin.RequiredDesc =
                        _transactionService.GetFormattedTransactionValueStringForDecimal(simulation.TradeDetails.RequiredMarginStake, parameter.MarketData.AccountCurrency, 2);
                    break;

            }

            // This also runs for item values that match neither case, and then uses the margin
            // stake the API simulation already held.
            var stake =
                _tradeSimulationCalculator.GetValueX2(parameter.MarketData.PriceTick) * simulation.TradeDetails.RequiredMarginStake;

            // Any direction other than Buy gets a negative stake.
            simulation.TradeDetails.Stake = parameter.Direction == Direction.Buy ? stake : -stake;

            return simulation;
        }

        #endregion
    }
}
