#region using

using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Extensions;
using FenvaRex.Mobile.Core.Actions.Orders.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Common.Messages;
using FenvaRex.Mobile.Core.Common.Options;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.Orders;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.MetricModels;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.KPIModels;
using FenvaRex.Mobile.Core.Resources;
using MvvmCross.Plugin.Messenger;

#endregion

namespace FenvaRex.Mobile.Core.Actions.Orders
{
    /// <summary>
    /// Cancels one order after a confirmation dialog and returns a cancel result; it holds the
    /// cancel action, the dialog service, the messenger and the KPI service.
    /// </summary>
    public class CancelOrderWithConfirmationAction
        : GuardedResultAction<IOrderPO, CancelOrderActionResult>, ICancelOrderWithConfirmationAction
    {
        private readonly ICancelOrderAction _cancelOrderAction;
        private readonly IDialogService _dialogService;
        private readonly IMvxMessenger _messenger;
        private readonly IPerformanceKPIService _performanceKpiService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancelOrderWithConfirmationAction(
            ICancelOrderAction cancelOrderAction,
            IDialogService dialogService,
            IMvxMessenger messenger,
            IPerformanceKPIService performanceKpiService)
        {
            // All four dependencies are required, so a missing registration throws at construction
            // instead of failing partway through a cancel.
            _cancelOrderAction = cancelOrderAction ?? throw new ArgumentNullException(nameof(cancelOrderAction));
            _dialogService = dialogService ?? throw new ArgumentNullException(nameof(dialogService));
            _messenger = messenger ?? throw new ArgumentNullException(nameof(messenger));
            _performanceKpiService = performanceKpiService ?? throw new ArgumentNullException(nameof(performanceKpiService));
        }

        /// <summary>
        /// False keeps execution off a background thread, which suits the confirmation dialog shown
        /// from it.
        /// </summary>
        protected override bool ShouldRunOnBackgroundThread
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        /// <summary>
        /// Publishes the order-deleted notice through the messenger, so whatever subscriber is
        /// listening shows it as a snackbar.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowOrderDeletedSnackbarMessage() => _messenger.PublishSimpleSnackbarShowMessage(RefreshableLocalized.Global_Orders_Order_deleted);
    }
}
