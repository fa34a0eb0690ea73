using FenvaRex.Mobile.Core.Enums.TradeV2;
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices.Base;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Domain.Enums;
using JetBrains.Annotations;

namespace FenvaRex.Mobile.Core.Services.TradeV2.DataServices
{
	public partial class TradeDataService : DataServiceBase, ITradeDataService
	{
		private readonly ITradeRepository _tradeRepository;
		private readonly ILocalizationProvider _localizationProvider;

		public TradeDataService(IGlobalLSUpdatesService globalLSUpdatesService, IOrderV2SessionService orderV2SessionService,
			ITradeRepository tradeRepository, ILocalizationProvider localizationProvider)
			: base(globalLSUpdatesService, orderV2SessionService)
		{
			_tradeRepository = tradeRepository;
			_localizationProvider = localizationProvider;
		}

		public Task<IPlaceOrderV2Response> PlaceTradeV2(ITradeRequestV2 tradeRequestV2, OrderV2SessionType orderV2SessionType = OrderV2SessionType.Normal,
			CancellationToken cancellationToken = default) => TradeAsync(tradeRequestV2, orderV2SessionType, cancellationToken);

		public Task<IPlaceOrderV2Response> TradeAgainstQuote(ITradeAgainstQuoteRequestV2 tradeRequestV2, CancellationToken cancellationToken = default) =>
			TradeAgainstQuoteAsync(tradeRequestV2, cancellationToken);

		/// <summary>
		/// Places a trade, waits for both the repository response and the matching live order
		/// update, then checks the outcome; a rejected order or a failed reply throws.
		/// </summary>
		public async Task<IPlaceOrderV2Response> TradeAsync(ITradeRequestV2 tradeRequestV2, OrderV2SessionType orderV2SessionType,
			CancellationToken cancellationToken)
		{
			try
			{
				// This call returns only once the live update has arrived, even when the HTTP
				// response comes first.
				var (placeOrderResponse, orderChange) =
					await TryRequestV2(tradeRequestV2.TransactionId, tradeRequestV2, TryTradeAsync, cancellationToken);

				return CheckForErrors(placeOrderResponse, orderChange);
			}
			finally
			{
				// Runs on success, failure and cancellation alike, so a late live update for this
				// trade can no longer complete a stale wait.
				CancelAwaiting();
			}
		}

		/// <summary>
		/// Same flow as TradeAsync, for a trade against a quote.
		/// </summary>
		public async Task<IPlaceOrderV2Response> TradeAgainstQuoteAsync([NotNull] ITradeAgainstQuoteRequestV2 tradeRequestV2,
			CancellationToken cancellationToken)
		{
			try
			{
				var (placeOrderResponse, orderChange) =
					await TryRequestV2(tradeRequestV2.TransactionId, tradeRequestV2, TryTradeAgainstQuoteAsync, cancellationToken);

				return CheckForErrors(placeOrderResponse, orderChange);
			}
			finally
			{
				CancelAwaiting();
			}
		}

		private Task<IPlaceOrderResponse> TryTradeAsync(ITradeRequestV2 requestV2, CancellationToken cancellationToken) =>
			_tradeRepository.PlaceTradeV2(requestV2, cancellationToken);

		private Task<IPlaceOrderResponse> TryTradeAgainstQuoteAsync(ITradeAgainstQuoteRequestV2 requestV2, CancellationToken cancellationToken) =>
			_tradeRepository.TradeAgainstQuote(requestV2, cancellationToken);

		/// <summary>
		/// A failed reply throws with the server's reason, a rejected order with the order's reason
		/// (or the placing-failed text).
		/// </summary>
		private IPlaceOrderV2Response CheckForErrors(IPlaceOrderResponse placeOrderResponse, OrderV2Change orderChange)
		{
			if (placeOrderResponse.PlaceOrderStatus == SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.PlaceOrderStatus.Failure)
				throw new OrderPlacementException(placeOrderResponse.Reason);

			if (orderChange.StatusId == OrderStatus.Rejected)
				throw new OrderPlacementException(orderChange.ReasonText ?? _localizationProvider["orderFragment_placingOrder_failed"]);

			return new PlaceOrderV2Response(placeOrderResponse, orderChange);
		}
	}
}
