#region using

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Portfolio;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Resources;
using MvvmCross.Base;

#endregion

namespace FenvaRex.Mobile.Core.Actions.Portfolio
{
    /// <summary>
    /// Base for per-item more menus: it returns the option the user picked from an action sheet,
    /// and subclasses supply the close-all title and the close-all behaviour.
    /// </summary>
    public abstract class PortfolioItemMoreMenuActionBase<T> : GuardedResultAction<T, IActionSheetOption>
        where T : PortfolioItemMoreMenuParams
    {
        /// <summary>
        /// Indices 0 and 1 are taken here; subclasses must use other values, as the positions menu
        /// does with 2.
        /// </summary>
        public const int AdvancedSimpleSwitchOption = 0;
        public const int CloseAllOptions = 1;

        private readonly IDialogService _dialogService;
        private readonly IMvxMainThreadAsyncDispatcher _mainThreadAsyncDispatcher;

        /// <summary>
        /// Subclasses return the localized label for the close-all entry.
        /// </summary>
        protected abstract string CloseAllItemsOptionTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected PortfolioItemMoreMenuActionBase(
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher mainThreadAsyncDispatcher)
        {
            // Dialog service and main-thread dispatcher are required; null is rejected at
            // construction.
            _dialogService = dialogService ?? throw new ArgumentNullException(nameof(dialogService));
            _mainThreadAsyncDispatcher = mainThreadAsyncDispatcher ??
                                         throw new ArgumentNullException(nameof(mainThreadAsyncDispatcher));
        }

        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        /// <summary>
        /// False keeps execution off a background thread, which suits the action sheet shown from
        /// it.
        /// </summary>
        protected override bool ShouldRunOnBackgroundThread
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        /// <summary>
        /// Receives the items to close together with a token that subclasses can use to stop the
        /// work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract Task CloseAllItemsAction(
            IEnumerable<IPOBase> items, CancellationToken cancellationToken);
    }
}
