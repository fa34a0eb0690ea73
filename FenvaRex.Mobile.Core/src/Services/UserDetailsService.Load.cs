using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// The loads the log-in and the screens ask for.
    /// </summary>
    public partial class UserDetailsService
    {
        public Task LoadInitialData() => GetUserDetailsAsync(CancellationToken.None);

        public Task RefreshUserAccountInformation() => FetchAccountInformation(CancellationToken.None);

        /// <summary>
        /// The user's account information first, then the switch to the account the user should be
        /// on after log-in, then the interesting items and the bet rewards.
        /// </summary>
        public async Task GetUserDetailsAsync(CancellationToken cancellationToken)
        {
            await FetchAccountInformation(cancellationToken);
            await _switchAccountAfterLoginIfNeededAction.ExecuteGuarded(cancellationToken);
            await CheckInterestingItemsHaveChanged();
            await CheckBetRewardsHaveChanged();
        }
    }
}
