/*
 * Places a stop or limit order, either directly or through a confirmation screen. Execute wraps
 * the placement in a delegate and asks the confirmation service whether cash equity orders need
 * confirming. If not, it runs the delegate at once; otherwise it packs the delegate with the
 * parameters into confirmation params and navigates to the confirmation screen, which decides
 * whether to run it. CreateRequest chooses between the good-till-date factory method and the
 * general one.
 */
using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.Services.TradeV2.OperationConfirmations.Interfaces;
using FenvaRex.Mobile.Core.Attributes.Dependency;
using DryIoc;
using FenvaRex.Mobile.Core.Actions.Base;
using MapsterMapper;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
 
namespace FenvaRex.Mobile.Core.Actions.TradeV2
{
    [Reuse(ReuseType.Transient)]
    public class PlaceStopLimitOrderV2Action : GuardedResultAction<IPlaceStopLimitOrderV2ActionParams, IPlaceOrderV2Response>, IPlaceStopLimitOrderV2Action
    {
        private readonly ITradeOrderConfirmationV2ParamsFactory _tradeOrderConfirmationParamsFactory;
        /// <summary>
        /// Used by CreateRequest. A GoodTillDate order whose expiry time is null does not reach
        /// CreateForGtt; it goes to Create, with GoodTillDate cast by its number to
        /// OrderExpiryType.
        /// </summary>
        private readonly IStopLimitOrderCreateRequestV2Factory _stopLimitOrderCreateRequestV2Factory;
        private readonly IOrderDataService _orderDataService;
        private readonly IMapper _mapper;
        private readonly ICashEquityOperationConfirmationService _cashEquityOperationConfirmationService;

        public PlaceStopLimitOrderV2Action(
            IStopLimitOrderCreateRequestV2Factory stopLimitOrderCreateRequestV2Factory,
            IOrderDataService orderDataService,
            IMapper mapper,
            ITradeOrderConfirmationV2ParamsFactory tradeOrderConfirmationParamsFactory,
            ICashEquityOperationConfirmationService cashEquityOperationConfirmationService)
        {
            _stopLimitOrderCreateRequestV2Factory = stopLimitOrderCreateRequestV2Factory;
            _orderDataService = orderDataService;
            _mapper = mapper;
            _tradeOrderConfirmationParamsFactory = tradeOrderConfirmationParamsFactory;
            _cashEquityOperationConfirmationService = cashEquityOperationConfirmationService;
        }

        /// <summary>
        /// Places the order at once, or, when the client asks to confirm cash equity orders, hands the
        /// placement to the confirmation screen and returns what it placed (null if cancelled there).
        /// </summary>
        protected override async Task<IPlaceOrderV2Response> Execute(IPlaceStopLimitOrderV2ActionParams parameter, CancellationToken cancellationToken = default)
        {
            // Deferred: neither the request nor the call exists until the delegate runs. On the
            // confirmation path, CreateRequest reads the parameters only when the screen triggers
            // placement, and the token captured here is the one used then.
            Func<Task<IPlaceOrderV2Response>> placeOrder = () => _orderDataService.PlaceStopLimitOrderV2(CreateRequest(parameter), cancellationToken);

            // Compared with false explicitly; any other result takes the confirmation path.
            if (await _cashEquityOperationConfirmationService.ShouldAskConfirmation() == false)
                return await placeOrder();

            // The factory bundles the parameters with the placeOrder delegate, and the awaited
            // result is whatever the confirmation screen hands back.
            var result = await _cashEquityOperationConfirmationService.NavigateToConfirmation(
                _tradeOrderConfirmationParamsFactory.Create(parameter, placeOrder));
            // Null when the confirmation result itself is null; otherwise the response it carries.
            return result?.PlaceOrderV2Response;
        }

        /// <summary>
        /// A good-till-date order carries its expiry time; the other applicabilities map onto the
        /// expiry type of the same value.
        /// </summary>
        private IStopLimitOrderCreateRequestV2 CreateRequest(IPlaceStopLimitOrderV2ActionParams parameter) =>
            parameter.OrderApplicability == OrderApplicability.GoodTillDate && parameter.OrderExpiryDateTimeUtc.HasValue
                ? _stopLimitOrderCreateRequestV2Factory.CreateForGtt(parameter.Market, parameter.TriggerPrice, parameter.Direction,
                    parameter.OrderType, parameter.Quantity, parameter.OrderExpiryDateTimeUtc.Value, parameter.TransactionId)
                : _stopLimitOrderCreateRequestV2Factory.Create(parameter.Market, parameter.TriggerPrice, parameter.Direction,
                    parameter.OrderType, parameter.Quantity, (OrderExpiryType)parameter.OrderApplicability, parameter.TransactionId);
    }
}
