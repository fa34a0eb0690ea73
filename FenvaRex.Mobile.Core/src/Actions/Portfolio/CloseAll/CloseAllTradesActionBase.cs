/*
 * Shared base for close-all actions, supplying the two messenger helpers its subclasses call: one
 * announces the long-running close-all and one shows the final result snackbar. Both go through
 * the base action's Messenger and do nothing when it is null. The dialog service and the
 * dispatcher must be given at construction.
 */
#region using

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ConstantsAndEnums;
using FenvaRex.Mobile.Core.Extensions.MessengerExtensions;
using FenvaRex.Mobile.Core.Payloads.Snackbars;
using FenvaRex.Mobile.Core.Messenger;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Resources;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Base;

#endregion

namespace FenvaRex.Mobile.Core.Actions.Portfolio.CloseAll
{
    public abstract class CloseAllTradesActionBase : GuardedAction<IEnumerable<IPOBase>>
    {
        private readonly IDialogService _dialogService;
        private readonly IMvxMainThreadAsyncDispatcher _mainThreadAsyncDispatcher;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected CloseAllTradesActionBase(
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher mainThreadAsyncDispatcher)
        {
            _dialogService = dialogService ?? throw new ArgumentNullException(nameof(dialogService));
            _mainThreadAsyncDispatcher = mainThreadAsyncDispatcher ??
                                         throw new ArgumentNullException(nameof(mainThreadAsyncDispatcher));
        }

        /// <summary>
        /// Reported to the base as false; subclasses announce their long run through
        /// StartLongRunningAsyncOperation instead.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        /// <summary>
        /// Shows the close-all's result: the text of the resource key given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ShowResultSnackbar(string titleKey) =>
            Messenger?.RequestDisplayingSnackbar(this, new SnackbarPayload { Key = SnackbarTypes.ToastSuccess, Message = LocalizationProvider?[titleKey] });

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void StartLongRunningAsyncOperation()
        {
            // The close-all's own notice of its long run, told as one operation of the close-all group.
            Messenger?.Publish(new RunningAsyncOperationMessage(this)
            {
                GroupId = nameof(CloseAllTradesActionBase), OperationId = GetType().Name
            });
        }
    }
}
