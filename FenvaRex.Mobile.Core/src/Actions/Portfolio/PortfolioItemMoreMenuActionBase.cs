/*
 * Shows a portfolio list's more-menu as an action sheet and runs close-all when that option is
 * picked. Execute builds the sheet from the fixed view-switch option, any options the subclass
 * adds, and close-all when the parameters say there are items to close. The picked option is
 * returned to the caller; apart from close-all, nothing here acts on it. Subclasses supply the
 * close-all title and the close-all step, and may add extra options.
 */
#region using

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Portfolio;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Resources;
using FenvaRex.Mobile.Core.Localization;
using MvvmCross.Base;

#endregion

namespace FenvaRex.Mobile.Core.Actions.Portfolio
{
    public abstract class PortfolioItemMoreMenuActionBase<T> : GuardedResultAction<T, IActionSheetOption>
        where T : PortfolioItemMoreMenuParams
    {
        /// <summary>
        /// Execute matches the picked option by these ids, so a subclass's extra options must use
        /// other ids.
        /// </summary>
        public const int AdvancedSimpleSwitchOption = 0;
        public const int CloseAllOptions = 1;

        private readonly IDialogService _dialogService;
        private readonly IMvxMainThreadAsyncDispatcher _mainThreadAsyncDispatcher;

        protected abstract string CloseAllItemsOptionTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected PortfolioItemMoreMenuActionBase(
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher mainThreadAsyncDispatcher)
        {
            _dialogService = dialogService ?? throw new ArgumentNullException(nameof(dialogService));
            _mainThreadAsyncDispatcher = mainThreadAsyncDispatcher ??
                                         throw new ArgumentNullException(nameof(mainThreadAsyncDispatcher));
        }

        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        protected override bool ShouldRunOnBackgroundThread
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        /// <summary>
        /// Shows the sheet (the view switch, the list's own options, and close-all when there are items to close); picking
        /// close-all dismisses the list's snackbars and closes the items. The picked option is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task<IActionSheetOption> Execute(T parameter, CancellationToken cancellationToken = default)
        {
            // The sheet always has a cancel button and puts the view switch first, labelled with
            // the view the user would switch to; the subclass options follow.
            var builder = ActionSheetBuilder.Builder.ShowCancelButton(true)
                .AddOption(AdvancedSimpleSwitchOption, parameter.IsAdvancedView ? AppResources.SwitchToSimpleView : AppResources.SwitchToAdvancedView)
                .AddOption(AdditionalOptions(parameter));
            // Without items to close, the close-all option is left off the sheet.
            if (parameter.HasAnyItemsToClose)
            {
                builder.AddOption(CloseAllOptions, CloseAllItemsOptionTitle);
            }

            var option = await _dialogService.ShowActionSheet(builder.Create());
            // A null option skips close-all, and null is returned.
            if (option?.Id == CloseAllOptions)
            {
                // The callback is optional; when it is set it runs before any item is closed.
                parameter.RequestDismissingSnackbars?.Invoke();
                await CloseAllItemsAction(parameter.Items, cancellationToken);
            }

            // Returned only after close-all has finished, so the caller gets the close-all option
            // once the close has completed.
            return option;
        }

        /// <summary>
        /// The options a list's menu adds after the view switch.
        /// </summary>
        protected virtual ActionSheetOption[] AdditionalOptions(T parameter) => Array.Empty<ActionSheetOption>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract Task CloseAllItemsAction(
            IEnumerable<IPOBase> items, CancellationToken cancellationToken);
    }
}
