using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.ViewModels
{
    /// <summary>
    /// The shell's user, its saved state and its first-time initialization.
    /// </summary>
    public partial class ShellViewModel
    {
        private IUser User { get; set; }

        /// <summary>
        /// The state saved before the system killed the app; no head here restores one.
        /// </summary>
        private IDictionary<string, string> SavedStateBundle { get; } = new Dictionary<string, string>();

        public Task OnAccountSwitched(IUser user)
        {
            User = user;
            ProduceClientFinancialOverviewHeader();
            return Task.CompletedTask;
        }

        private void CurrentUserContext()
        {
            _userRepository.TryGetUser(out var user);
            User = user;
        }

        /// <summary>
        /// An expired demo account is logged out.
        /// </summary>
        private async Task CheckDemoAccount()
        {
            if (User?.UserType == FenvaRex.Domain.Enums.UserType.Demo && User.AccountInformation?.DaysUntilExpiryForDemo <= 0)
            {
                await _logOutAction.ExecuteGuarded(LogOutMode.None);
            }
        }

        private void DoInitializeViewModelForFirstTime()
        {
            if (_isInitialNavigationMadeForTheFirstTime)
            {
                return;
            }

            _isInitialNavigationMadeForTheFirstTime = true;
            _initializeSystemValuesCancellationTokenSource = new CancellationTokenSource();
            _ = _initializeSystemValuesService.Initialize(_initializeSystemValuesCancellationTokenSource.Token);
        }

        private static class Constants
        {
            public const string WAS_APP_KILLED_BY_SYSTEM = nameof(WAS_APP_KILLED_BY_SYSTEM);
        }
    }
}
