/*
 * Runs a request while waiting for the matching order change from the global live-updates stream,
 * then returns the response and the change together. TryRequestV2 records the transaction being
 * awaited and creates a fresh completion source. The Delivered handler completes that source with
 * the first change that carries the same transaction id. One instance can await only one
 * transaction at a time, because each call replaces both fields. CancelAwaiting clears both
 * fields, after which deliveries are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using Microsoft.Extensions.Caching.Memory;
using JetBrains.Annotations;

namespace FenvaRex.Mobile.Core.Services.TradeV2.DataServices.Base
{
	public class DataServiceBase
	{
		private readonly IGlobalLSUpdatesService _globalLSUpdatesService;

		private TaskCompletionSource<OrderV2Change> _updateDeliveredTaskCompletionSource;

		private TransactionSnapshot _currentTransactionSnapshot;

		protected IOrderV2SessionService OrderV2SessionService { get; }

		protected async Task<(TDataResponse, OrderV2Change)> TryRequestV2<TDataRequest, TDataResponse>([NotNull] Guid transactionId,
			[NotNull] TDataRequest dataRequest, Func<TDataRequest, CancellationToken, Task<TDataResponse>> requestCall,
			CancellationToken cancellationToken) where TDataRequest : IMarketHolder
		{
			// Set before the request starts, so an update that arrives ahead of the response is
			// still matched.
			_currentTransactionSnapshot = new TransactionSnapshot(transactionId, dataRequest.Market);
			_updateDeliveredTaskCompletionSource = new TaskCompletionSource<OrderV2Change>();

			var updateDeliveredTask = _updateDeliveredTaskCompletionSource.Task;
			var requestTask = requestCall(dataRequest, cancellationToken);

			// Returns when either task finishes, so the update may arrive first or the response
			// may.
			_ = await Task.WhenAny(updateDeliveredTask, requestTask);

			// A cancelled request clears the awaited state before the cancellation is thrown on
			// the next line.
			if (requestTask.IsCanceled)
			{
				CancelAwaiting();
			}

			// Throws if the token was cancelled, whichever task finished first.
			cancellationToken.ThrowIfCancellationRequested();

			if (requestTask.IsFaulted)
			{
				CancelAwaiting();
				// Unwraps the aggregate so callers catch the repository's own exception type.
				throw requestTask.Exception?.GetBaseException() ?? new InvalidOperationException("Second task is in faulted state");
			}

			// If the update came first, this still waits for the response.
			var chain = await requestTask;

			// If the response came first, this waits until a matching update arrives, or until the
			// token is cancelled.
			var orderChange = await updateDeliveredTask.WaitAsync(cancellationToken);

			return (chain, orderChange);
		}

		protected DataServiceBase(IGlobalLSUpdatesService globalLSUpdatesService, IOrderV2SessionService orderV2SessionService)
		{
			OrderV2SessionService = orderV2SessionService;
			_globalLSUpdatesService = globalLSUpdatesService;
			_globalLSUpdatesService.Delivered += OnUpdateDelivered;
		}

		protected void CancelAwaiting()
		{
			_currentTransactionSnapshot = null;
			_updateDeliveredTaskCompletionSource = null;
		}

		/// <summary>
		/// The first delivered change of the pending transaction wins.
		/// </summary>
		private void OnUpdateDelivered(object sender, IList<OrderV2Change> e)
		{
			// Null before any request and after CancelAwaiting, so those deliveries are dropped.
			if (_currentTransactionSnapshot == null)
			{
				return;
			}

			var (transactionId, _) = _currentTransactionSnapshot;
			var foundChange = e.FirstOrDefault(f => f.TransactionId == transactionId);

			if (foundChange == null)
			{
				return;
			}

			// TrySetResult keeps the first match and ignores later ones; the null check covers a
			// source already cleared by CancelAwaiting.
			_updateDeliveredTaskCompletionSource?.TrySetResult(foundChange);
		}
	}
}
