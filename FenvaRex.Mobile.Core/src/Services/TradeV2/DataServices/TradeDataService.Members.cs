/*
 * Gives the trade data service its public ways to place V2 orders. PostOrderAsync and
 * ClosePositionOrderAsync first resolve the order's market by id through the markets repository,
 * build the trade request from the OrderRequestV2, and then run it with a session type chosen from
 * the call. TryRequestV2 wraps the base class's raw reply and streamed change into a
 * PlaceOrderV2Response. The helpers track pending orders for analytics and log failed trades.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2.Base;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using NLog;

namespace FenvaRex.Mobile.Core.Services.TradeV2.DataServices
{
	public partial class TradeDataService
	{
		/// <summary>
		/// One logger shared by all instances, named after this class.
		/// </summary>
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		private readonly IMarketsRepository _marketsRepository;

		/// <summary>
		/// The updates and session services go to the base class. The repositories, retry service
		/// and localization are stored for this part of the class.
		/// </summary>
		public TradeDataService(IGlobalLSUpdatesService globalLSUpdatesService, IOrderV2SessionService orderV2SessionService,
			ITradeRepository tradeRepository, ITryAgainService tryAgainService, ILocalizationProvider localizationProvider,
			IMarketsRepository marketsRepository)
			: base(globalLSUpdatesService, orderV2SessionService)
		{
			_tradeRepository = tradeRepository;
			_tryAgainService = tryAgainService;
			_localizationProvider = localizationProvider;
			_marketsRepository = marketsRepository;
		}

		/// <summary>
		/// Callers that give no session type trade in a Normal session.
		/// </summary>
		public Task<IPlaceOrderV2Response> PlaceTradeV2(ITradeRequestV2 tradeRequestV2, OrderV2SessionType orderV2SessionType = OrderV2SessionType.Normal,
			CancellationToken cancellationToken = default) =>
			TradeAsync(tradeRequestV2, orderV2SessionType, cancellationToken);

		public Task<IPlaceOrderV2Response> TradeAgainstQuote(ITradeAgainstQuoteRequestV2 tradeRequestV2, CancellationToken cancellationToken = default) =>
			TradeAgainstQuoteAsync(tradeRequestV2, cancellationToken);

		/// <summary>
		/// The session type follows the operator id. For example, null gives Normal and 42 gives
		/// Operator. The market lookup finishes before the trade starts, and both use the same
		/// cancellation token.
		/// </summary>
		public async Task<IPlaceOrderV2Response> PostOrderAsync(int? accountOperatorId, OrderRequestV2 orderRequest,
			CancellationToken cancellationToken = default) =>
			await TradeAsync(await CreateTradeRequestAsync(orderRequest, cancellationToken),
				accountOperatorId == null ? OrderV2SessionType.Normal : OrderV2SessionType.Operator, cancellationToken);

		/// <summary>
		/// accountOperatorId is not read, so every close runs in a TradingAccount session whatever
		/// operator is given.
		/// </summary>
		public async Task<IPlaceOrderV2Response> ClosePositionOrderAsync(int? accountOperatorId, OrderRequestV2 orderRequest,
			CancellationToken cancellationToken = default) =>
			await TradeAsync(await CreateTradeRequestAsync(orderRequest, cancellationToken), OrderV2SessionType.TradingAccount, cancellationToken);

		/// <summary>
		/// The market comes from the repository by the request's MarketId and is passed straight
		/// into CreateTradeRequest.
		/// </summary>
		private async Task<ITradeRequestV2> CreateTradeRequestAsync(OrderRequestV2 orderRequest, CancellationToken cancellationToken) =>
			orderRequest.CreateTradeRequest(await _marketsRepository.GetMarketById(orderRequest.MarketId, cancellationToken));

		/// <summary>
		/// The reply of a V2 trade joined with the streamed change of its transaction.
		/// </summary>
		private async Task<(IPlaceOrderV2Response, OrderV2Change)> TryRequestV2<TDataRequest>(Guid transactionId, TDataRequest dataRequest,
			Func<TDataRequest, CancellationToken, Task<IPlaceOrderResponse>> requestCall, CancellationToken cancellationToken)
			where TDataRequest : IMarketHolder
		{
			// The base call yields the raw reply and the change together. Both go into the
			// response object, and the change is also returned on its own for the caller.
			var (response, orderChange) = await base.TryRequestV2(transactionId, dataRequest, requestCall, cancellationToken);
			return (new PlaceOrderV2Response(response, orderChange), orderChange);
		}

		/// <summary>
		/// A failed streamed status ends the trade with that failure.
		/// </summary>
		private static void TryHandleV2Exception(Exception exception) => throw exception;

		/// <summary>
		/// Only a Pending status sends an analytics event, carrying the order id. Any other status
		/// does nothing here.
		/// </summary>
		private static void TrackPendingEvents(OrderStatus orderStatus, IPlaceOrderV2Response placeOrderResponse)
		{
			if (orderStatus == OrderStatus.Pending)
			{
				AppAnalytics.AnalyticsManager.TryTrackEvent(AppAnalyticsEvent.PendingOrderEvent(placeOrderResponse.OrderId, orderStatus));
			}
		}

		/// <summary>
		/// Logs a warning and does not rethrow. Through ?., a null request or market leaves the
		/// transaction or market id in the message null instead of throwing. The source defaults to
		/// Deal.
		/// </summary>
		private static void HandleExceptionForTradeAndOrder(Exception exception, ITryAgainService tryAgainService, IOrderRequestV2Base request,
			OrderSource source = OrderSource.Deal) =>
			Logger.Warn(exception, "The V2 trade {0} on market {1} from {2} failed.", request?.TransactionId, request?.Market?.Id, source);
	}
}
