/*
 * Tracks sessions in which the user edits existing cash equity orders, and reacts to streamed
 * order changes for those orders. StartSession records a session both locally and with the shared
 * session service, and ensures a single subscription to Delivered exists. EndSession and
 * EndAllSessions release sessions and drop the subscription once none remain. For each delivered
 * change, OnDelivered finds the local session whose ExistingOrderId matches and fetches its model
 * from the session service. It then sets the model's delivery status or, for a system change,
 * awaits HandleSysChangedByUser.
 */
using FenvaRex.Mobile.Core.Enums.TradeV2;
using Anotar.NLog;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Domain.Services.Interfaces;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Snackbar;
using MvvmCross.ViewModels;
using System;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    [SingleInstanceIoCRegistration(false)]
    public partial class UpdateCashEquityOrderSessionManager : IUpdateCashEquityOrderSessionManager
    {
        private readonly IOrdersV2SnackbarService _ordersV2SnackbarService;
        private readonly IOrderV2SessionService _orderV2SessionService;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly INavigationInformationService _navigationInformationService;
        private readonly IGlobalLSUpdatesService _globalLSUpdatesService;
        private readonly IOrderV2ChangeHandlingValidator _orderV2ChangeHandlingValidator;
        /// <summary>
        /// Keyed by session id. Its count decides when the Delivered subscription is dropped.
        /// </summary>
        private readonly Dictionary<Guid, CashEquityOrderUpdateSession> _activeUpdateSessions;

        /// <summary>
        /// Null while unsubscribed. Subscribe and Unsubscribe keep at most one live subscription.
        /// </summary>
        private IDisposable _deliveredSubscription;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateCashEquityOrderSessionManager(
            IOrdersV2SnackbarService ordersV2SnackbarService,
            IOrderV2SessionService orderV2SessionService,
            ILocalizationProvider localizationProvider,
            INavigationInformationService navigationInformationService,
            IGlobalLSUpdatesService globalLSUpdatesService,
            IOrderV2ChangeHandlingValidator orderV2ChangeHandlingValidator)
        {
            _ordersV2SnackbarService = ordersV2SnackbarService;
            _orderV2SessionService = orderV2SessionService;
            _localizationProvider = localizationProvider;
            _navigationInformationService = navigationInformationService;
            _globalLSUpdatesService = globalLSUpdatesService;
            _orderV2ChangeHandlingValidator = orderV2ChangeHandlingValidator;
            _activeUpdateSessions = new Dictionary<Guid, CashEquityOrderUpdateSession>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartSession(
            Guid sessionId,
            long existingOrderId,
            string marketName,
            Direction direction,
            decimal? quantity,
            decimal? triggerPrice)
        {
            // Every new session starts with no system message received and a UTC creation time.
            var updateSession = new CashEquityOrderUpdateSession
            {
                SessionId = sessionId,
                ExistingOrderId = existingOrderId,
                MarketName = marketName,
                Quantity = quantity,
                Direction = direction,
                TriggerPrice = triggerPrice,
                SessionCreatedDateTime = DateTime.UtcNow,
                ReceivedSysMessageCashEquity = false,
                SessionType = OrderV2SessionType.UpdateCashEquity
            };

            // Dictionary.Add throws on a reused session id, before the session service is touched,
            // so a duplicate start registers nothing there.
            _activeUpdateSessions.Add(sessionId, updateSession);
            // Registers this same object as the session model that OnDelivered later looks up by
            // id.
            _orderV2SessionService.StartSession(sessionId, updateSession.SessionType, updateSession);

            // Safe to call per session, because Subscribe does nothing when a subscription already
            // exists.
            Subscribe();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndAllSessions()
        {
            // Releases every session before clearing, since clearing inside the loop would break
            // the enumeration.
            foreach (var item in _activeUpdateSessions)
            {
                _orderV2SessionService.ReleaseSession(item.Key);
            }

            _activeUpdateSessions.Clear();

            Unsubscribe();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndSession(Guid sessionId)
        {
            // Also releases ids unknown locally. Dictionary.Remove simply returns false for them.
            _orderV2SessionService.ReleaseSession(sessionId);

            _activeUpdateSessions.Remove(sessionId);

            // Only removing the last session drops the subscription, so other open sessions keep
            // receiving changes.
            if (_activeUpdateSessions.Count == 0)
                Unsubscribe();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Subscribe()
        {
            if (_deliveredSubscription == null)
            {
                _deliveredSubscription = Delivered.SubscribeAsync(OnDelivered);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Unsubscribe()
        {
            _deliveredSubscription?.Dispose();
            // Resetting to null lets a later StartSession subscribe again.
            _deliveredSubscription = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void OnDelivered(object sender, IList<OrderV2Change> changes)
        {
            const string OnDeliveredExceptionLogMessage = "An exception was thrown while trying to handle the order update. OrderChange model: {@OrderChange}";
            const string OnDeliveredExceptionOperationContext = nameof(UpdateCashEquityOrderSessionManager) + ":" + nameof(UpdateCashEquityOrderSessionManager.OnDelivered);

            foreach (var change in changes)
            {
                try
                {
                    // Changes whose order id the validator rejects are skipped entirely.
                    if (_orderV2ChangeHandlingValidator.CanBurn(change.OrderId))
                    {
                        // If two sessions target the same order, only the first one found receives
                        // the change.
                        var session = _activeUpdateSessions.Values.FirstOrDefault(activeSession => activeSession.ExistingOrderId == change.OrderId);

                        if (session != null)
                        {
                            var sessionId = session.SessionId;

                            // Nothing happens unless the model is still registered under this id
                            // and has the cash equity update type.
                            if (_orderV2SessionService.TryGetSessionModel(sessionId, out var sessionModel) &&
                                sessionModel is CashEquityOrderUpdateSession cashEquityOrderUpdateSessionModel)
                            {
                                switch (change.ChangeType)
                                {
                                    // User edits and both delete outcomes record the same delivery
                                    // flag. Change types not listed here are ignored.
                                    case OrderV2ChangeType.ChangedByUser:
                                        cashEquityOrderUpdateSessionModel.DeliveryStatus = change.Delivered ? DeliveryStatus.Delivered : DeliveryStatus.Undelivered;
                                        break;
                                    case OrderV2ChangeType.DeletedByUserFailure:
                                    case OrderV2ChangeType.DeletedByUserSuccess:
                                        cashEquityOrderUpdateSessionModel.DeliveryStatus = change.Delivered ? DeliveryStatus.Delivered : DeliveryStatus.Undelivered;
                                        break;
                                    case OrderV2ChangeType.SysChangedByUser:
                                        // Awaited inside the loop, so system changes in one batch
                                        // are handled one after another in order.
                                        await HandleSysChangedByUser(change, sessionId, session).ConfigureAwait(false);
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failing change together with this handler's context name, then
                    // continues with the next change.
                    LogTo.Error(ex, OnDeliveredExceptionLogMessage, change, OnDeliveredExceptionOperationContext);
                }
            }
        }
    }
}
