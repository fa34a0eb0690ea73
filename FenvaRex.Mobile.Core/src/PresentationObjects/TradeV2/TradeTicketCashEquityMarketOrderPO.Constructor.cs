/*
 * A cash-equity market order type that sizes, places and simulates orders by an estimated quantity
 * rather than an entered one, using actions and settings unpacked from a MarketOrderServices
 * bundle. Placement goes to the user's current trading account and takes its transaction id from
 * the parameters object. RequestV2Simulation marks an answer as awaited, and CalculateOrderSummary
 * clears that mark while writing the simulated costs into the shared order summary. The flag
 * therefore decides whether an unforced request is sent again.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    public partial class TradeTicketCashEquityMarketOrderPO
    {
        /// <summary>
        /// Read at each placement, so the order goes to whichever trading account is current at
        /// that moment.
        /// </summary>
        private readonly IUserRepository _userRepository;

        /// <summary>
        /// A market order sized in shares of the given precision, or by value where the market allows it.
        /// </summary>
        public TradeTicketCashEquityMarketOrderPO(string title, bool selected, ICashEquityOrderSummaryV2PO orderSummaryV2PO, MarketOrderServices services,
            int quantityDecimalPlacesForNumberOfShares, bool isTradeByValueAvailable, string quantityPlaceholder, Dictionary<Enum, string> marketOrderQuantityTypeDictionary)
            : base(title, selected, orderSummaryV2PO)
        {
            (_placeTradeV2Action, _requestV2SimulationOnMarketOrderAction, _getEstimatedQuantityAction) =
                (services.Place, services.RequestSimulation, services.GetEstimatedQuantity);
            (_orderSummaryFactory, _marketWorkingHoursPOFactory, _userRepository) = (services.OrderSummaryFactory, services.MarketWorkingHoursPOFactory, services.UserRepository);
            (_accountCurrency, _accountCurrencyDecimalPlaces) = (services.AccountCurrency, services.AccountCurrencyDecimalPlaces);
            // Fixed at Market; the ticket reads it through TransactionTypeV2 to tell this type
            // apart from stop and limit ones.
            TransactionType = TransactionTypeV2.Market;
            // The share precision is kept in its own field and is also set as the starting
            // QuantityDecimalPlaces.
            _quantityDecimalPlacesForNumberOfShares = quantityDecimalPlacesForNumberOfShares;
            QuantityDecimalPlaces = quantityDecimalPlacesForNumberOfShares;
            IsTradeByValueAvailable = isTradeByValueAvailable;
            QuantityPlaceholder = quantityPlaceholder;
            _marketOrderQuantityTypeDictionary = marketOrderQuantityTypeDictionary;
        }

        /// <summary>
        /// Market orders have no stop or limit variant: Buy maps to Buy and any other direction to
        /// Sell.
        /// </summary>
        public override TransactionTypeWithDirectionV2 GetTransactionTypeWithDirection(Direction direction) =>
            direction == Direction.Buy ? TransactionTypeWithDirectionV2.Buy : TransactionTypeWithDirectionV2.Sell;

        /// <summary>
        /// A size the market takes, on a market whose status trades market orders.
        /// </summary>
        public override bool CanPlaceOrder(IMarket market) =>
            _estimatedQuantity > 0 && market.SatisfiesMinimumQuantityForOrder(_estimatedQuantity) &&
            Array.IndexOf(TradeableMarketStatuses, market.MarketPrice?.MarketStatusSummary ?? MarketStatusSummary.Normal) >= 0;

        /// <summary>
        /// The cost shows only for a market status listed in TradeableMarketStatuses.
        /// </summary>
        public override bool ShouldShowTradeCost(MarketStatusSummary marketStatusSummary) =>
            Array.IndexOf(TradeableMarketStatuses, marketStatusSummary) >= 0;

        /// <summary>
        /// Places the estimated quantity at the market's price on the user's current trading account, under the order's
        /// transaction id.
        /// </summary>
        public override async Task<IPlaceOrderV2ExecutionResult> PlaceOrder(IMarket market, Direction direction)
        {
            // The parameters object supplies the transaction id, which is copied to
            // OrderTransactionId before the call.
            var parameters = new MarketTradeV2ActionParams(_userRepository.GetUser().CurrentTradingAccount.TradingAccountId, market, _estimatedQuantity, direction) { OrderSummaryPO = OrderSummaryPO };
            OrderTransactionId = parameters.TransactionId;
            var response = await _placeTradeV2Action.ExecuteGuarded(parameters);
            // A null response counts as Failed, the same as for stop and limit orders.
            return new PlaceOrderV2ExecutionResult(response, response?.ExecutionResult ?? OrderV2ExecutionResult.Failed);
        }

        /// <summary>
        /// Asks the server what the order would cost; its answer comes back under the simulation's transaction id.
        /// </summary>
        public Task<IPlaceOrderResponse> RequestV2Simulation(IMarket market, Direction direction, bool forceRequest = false)
        {
            // Example: with an id set and an answer still awaited, the request goes out again.
            // Once CalculateOrderSummary has cleared the flag, unforced calls return a null
            // result.
            if (!forceRequest && !_isWaitingForOrderSummaryUpdate && SimulationTransactionId != null)
                return Task.FromResult<IPlaceOrderResponse>(null);

            var transactionId = Guid.NewGuid();
            // A new id replaces the previous one before sending, so only the latest request's id
            // is held.
            SimulationTransactionId = transactionId;
            // Marks an answer as awaited until CalculateOrderSummary clears it.
            _isWaitingForOrderSummaryUpdate = true;
            // The simulation is sized by the estimated quantity, the same value that placement
            // sends.
            return _requestV2SimulationOnMarketOrderAction.ExecuteGuarded(new RequestV2SimulationMarketOrderParams(market, direction, _estimatedQuantity, transactionId));
        }

        /// <summary>
        /// The simulation's answer becomes the order's costs.
        /// </summary>
        public Task CalculateOrderSummary(IMarket market, OrderSimulatedV2Change data)
        {
            _isWaitingForOrderSummaryUpdate = false;
            // Costs are built from the change's amounts with the market and direction; when there
            // is no summary, the factory is not called.
            OrderSummaryPO?.UpdateCosts(_orderSummaryFactory.Create(new CreateCashEquityOrderSummaryV2ActionParameter(data.FxConversion, data.Commission,
                data.Tax, data.OrderValue, data.TotalValue, market, data.OrderDirectionId)));
            return Task.CompletedTask;
        }

        /// <summary>
        /// What a market order type places, simulates and estimates with, its costs, working hours, account and account currency.
        /// </summary>
        public class MarketOrderServices
        {
            /// <summary>
            /// Bundles the three actions, the cost and working-hours factories, the user
            /// repository, and the account currency with its decimal places, for the order type's
            /// constructor to unpack.
            /// </summary>
            public MarketOrderServices(IPlaceTradeV2Action place, IRequestV2SimulationOnMarketOrderAction requestSimulation, IGetEstimatedQuantityAction getEstimatedQuantity,
                ICashEquityOrderSummaryV2Factory orderSummaryFactory, IMarketWorkingHoursPOFactory marketWorkingHoursPOFactory, IUserRepository userRepository,
                string accountCurrency, int accountCurrencyDecimalPlaces) =>
                (Place, RequestSimulation, GetEstimatedQuantity, OrderSummaryFactory, MarketWorkingHoursPOFactory, UserRepository, AccountCurrency, AccountCurrencyDecimalPlaces) =
                (place, requestSimulation, getEstimatedQuantity, orderSummaryFactory, marketWorkingHoursPOFactory, userRepository, accountCurrency, accountCurrencyDecimalPlaces);

            public IPlaceTradeV2Action Place { get; }

            public IRequestV2SimulationOnMarketOrderAction RequestSimulation { get; }

            public IGetEstimatedQuantityAction GetEstimatedQuantity { get; }

            public ICashEquityOrderSummaryV2Factory OrderSummaryFactory { get; }

            public IMarketWorkingHoursPOFactory MarketWorkingHoursPOFactory { get; }

            public IUserRepository UserRepository { get; }

            public string AccountCurrency { get; }

            public int AccountCurrencyDecimalPlaces { get; }
        }
    }
}
