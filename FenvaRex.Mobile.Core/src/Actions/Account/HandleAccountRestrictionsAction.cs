/*
 * Shows a one-button notice when the signed-in user's account restrictions say the account accepts
 * no new business, and does nothing otherwise. The check reads the user from the repository each
 * time the action runs. The dialog's localized title, message and button are built and shown
 * through the main-thread dispatcher.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MvvmCross.Base;

namespace FenvaRex.Mobile.Core.Actions.Account
{
    /// <summary>
    /// Guarded action for account restrictions; its dependencies are injected and kept unchanged
    /// for the action's lifetime.
    /// </summary>
    public class HandleAccountRestrictionsAction : GuardedAction, IHandleAccountRestrictionsAction
    {
        private readonly IUserRepository _userRepository;
        private readonly FenvaRex.Mobile.Core.Services.Interfaces.IDialogService _dialogService;
        private readonly IMvxMainThreadAsyncDispatcher _mainThreadAsyncDispatcher;
        private readonly FenvaRex.Domain.Interfaces.Plugins.IInterestingItemsPlugin _interestingItemsPlugin;

        public HandleAccountRestrictionsAction(
            IUserRepository userRepository, 
            FenvaRex.Mobile.Core.Services.Interfaces.IDialogService dialogService, 
            IMvxMainThreadAsyncDispatcher mainThreadAsyncDispatcher, 
            FenvaRex.Domain.Interfaces.Plugins.IInterestingItemsPlugin interestingItemsPlugin)
        {
            _userRepository = userRepository;
            _dialogService = dialogService;
            _mainThreadAsyncDispatcher = mainThreadAsyncDispatcher;
            _interestingItemsPlugin = interestingItemsPlugin;
        }

        /// <summary>
        /// A client account that accepts no new business is told so, on the main thread.
        /// </summary>
        protected override async Task Execute(CancellationToken cancellationToken = default)
        {
            // Only an explicit false goes on. A missing user, missing restrictions, a null flag or
            // true all return here, so no dialog is shown.
            if (_userRepository.GetUser()?.CurrentRestrictions?.AcceptNewBusiness != false) return;

            // Building and showing the dialog both happen inside the dispatched delegate, so the
            // UI work runs on the main thread even when Execute is called from a background task.
            await _mainThreadAsyncDispatcher.ExecuteOnMainThreadAsync(() => _dialogService.ShowDialog(DialogBuilder.Builder
                .AddTitle(LocalizationProvider["AccountRestrictionsTitle"])
                .AddMessage(LocalizationProvider["AccountRestrictionsMessage"])
                .AddFirstButton(LocalizationProvider["Ok"])
                .Create()));
        }
    }
}
