using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Presentation.Resources;
using FenvaRex.Mobile.Shared.Abstractions.Factories.ApplicationContext;
using FenvaRex.Mobile.Shared.Abstractions.Settings;
using FenvaRex.Domain.Logging;
using SOLRIRO.FenvaRex.Core.Logging;
using FenvaRex.Domain.Repositories.Interfaces;
using MvvmCross.Base;
using O2G.Message.Events;
using SOLRIRO.Shared.Abstractions.Actions.Account;

namespace FenvaRex.Mobile.Core.Actions.Account
{
    /// <summary>
    /// Guarded action for account restrictions; the shown code only stores its dependencies, which
    /// are injected and kept unchanged for the action's lifetime.
    /// </summary>
    public class HandleAccountRestrictionsAction : GuardedAction, IHandleAccountRestrictionsAction
    {
        private readonly IUserRepository _userRepository;
        /// <summary>
        /// Fully qualified to pick the app's own dialog service over other IDialogService types in
        /// scope.
        /// </summary>
        private readonly FenvaRex.Mobile.Core.Services.Interfaces.IDialogService _dialogService;
        /// <summary>
        /// Kept so restriction handling can marshal dialog work back onto the UI thread.
        /// </summary>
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
    }
}
