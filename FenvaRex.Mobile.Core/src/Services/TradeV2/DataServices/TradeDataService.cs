/*
 * Places trades and trades against a quote, and each is routed through TryRequestV2 so the
 * response is paired with the order's live status change. Once both arrive, the response is
 * checked for errors, and a failed live status goes to the V2 exception handler with the localized
 * failure text. Pending events are then tracked and the response is returned. Any exception is
 * passed to a shared handler together with the try-again service and then rethrown. The finally
 * block clears the awaited transaction on every outcome. The inner request methods call the
 * repository and record a placed or rejected trade for analytics.
 */
using FenvaRex.Mobile.Core.Enums.TradeV2;
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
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
		private readonly ITryAgainService _tryAgainService;
		private readonly ILocalizationProvider _localizationProvider;

		public async Task<IPlaceOrderV2Response> TradeAsync(ITradeRequestV2 tradeRequestV2, OrderV2SessionType orderV2SessionType,
			CancellationToken cancellationToken)
		{
			try
			{
				// Runs before TryRequestV2, so it happens before the repository receives the
				// request; the quote path has no such step.
				tradeRequestV2.SetExpectedPrice();

				var (placeOrderResponse, orderChange) =
					await TryRequestV2(tradeRequestV2.TransactionId, tradeRequestV2, TryTradeAsync, cancellationToken);

				var orderStatus = orderChange.StatusId;

				// A refused or rejected order fails with the server's reason; any other failed live status with the generic text.
				placeOrderResponse.CheckForErrors(_localizationProvider);

				// Even when the response has no errors, a failed live status is handed to
				// TryHandleV2Exception with the localized placing-failed text.
				if (CommonV2Helpers.IsStatusFailed(orderStatus))
				{
					TryHandleV2Exception(new OrderCreationFailedException(_localizationProvider.Get("orderFragment_placingOrder_failed")));
				}

				TrackPendingEvents(orderStatus, placeOrderResponse);

				return placeOrderResponse;
			}
			catch (Exception ex)
			{
				HandleExceptionForTradeAndOrder(ex, _tryAgainService, tradeRequestV2);
				// A bare throw keeps the original stack trace after the handler has run.
				throw;
			}
			finally
			{
				// Clears the awaited transaction even after an exception or cancellation, so later
				// deliveries are not matched to this finished trade.
				CancelAwaiting();
			}
		}

		public async Task<IPlaceOrderV2Response> TradeAgainstQuoteAsync([NotNull] ITradeAgainstQuoteRequestV2 tradeRequestV2,
			CancellationToken cancellationToken)
		{
			try
			{
				var (placeOrderResponse, orderChange) =
					await TryRequestV2(tradeRequestV2.TransactionId, tradeRequestV2, TryTradeAgainstQuoteAsync, cancellationToken);

				var orderStatus = orderChange.StatusId;

				placeOrderResponse.CheckForErrors(_localizationProvider);

				if (CommonV2Helpers.IsStatusFailed(orderStatus))
				{
					TryHandleV2Exception(new OrderCreationFailedException(_localizationProvider.Get("orderFragment_placingOrder_failed")));
				}

				TrackPendingEvents(orderStatus, placeOrderResponse);

				return placeOrderResponse;
			}
			catch (OrderWasNotFilled orderWasNotFilled)
			{
				HandleExceptionForTradeAndOrder(orderWasNotFilled, _tryAgainService, tradeRequestV2, OrderSource.QuoteSpreadBar);
				throw;
			}
			catch (Exception ex)
			{
				HandleExceptionForTradeAndOrder(ex, _tryAgainService, tradeRequestV2);
				throw;
			}
			finally
			{
				CancelAwaiting();
			}
		}

		/// <summary>
		/// Passed to TryRequestV2 as the request call, so its exceptions reach the caller through
		/// the faulted request task.
		/// </summary>
		private async Task<IPlaceOrderResponse> TryTradeAsync(ITradeRequestV2 requestV2, CancellationToken cancellationToken)
		{
			try
			{
				var response = await _tradeRepository.PlaceTradeV2(requestV2, cancellationToken);
				// Tracked only after the repository call succeeded, with the Deal source.
				AppAnalytics.AnalyticsManager.TryTrackEvent(AppAnalyticsEvent.NewTradeEvent(requestV2, OrderSource.Deal));

				return response;
			}
			catch (OrderWasNotFilled)
			{
				// The rejection is recorded and the exception is rethrown, so TryRequestV2 still
				// sees a faulted task.
				AppAnalytics.AnalyticsManager.TryTrackEvent(AppAnalyticsEvent.NewTradeWasRejectedEvent(requestV2));
			    throw;
			}
		}

		private async Task<IPlaceOrderResponse> TryTradeAgainstQuoteAsync(ITradeAgainstQuoteRequestV2 requestV2, CancellationToken cancellationToken)
		{
			try
			{
				var response = await _tradeRepository.TradeAgainstQuote(requestV2, cancellationToken);

				// Quote trades are tracked with the QuoteSpreadBar source, unlike plain trades.
				AppAnalytics.AnalyticsManager.TryTrackEvent(AppAnalyticsEvent.NewTradeEvent(requestV2, OrderSource.QuoteSpreadBar));

				return response;
			}
			catch (OrderWasNotFilled)
			{
				AppAnalytics.AnalyticsManager.TryTrackEvent(AppAnalyticsEvent.NewTradeWasRejectedEvent(requestV2));
			    throw;
			}
		}
	}
}
