using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Common;

namespace FenvaRex.Mobile.Core.Commands.Authentication
{
    /// <summary>
    /// Two-factor authentication can be switched on only where the account operator of the current
    /// trading account provides it.
    /// </summary>
    public partial class TryEnableTwoFactorAuthenticationCommandBuilder
    {
        public ResultCommand<bool> Build() => new ResultCommand<bool>(TryEnableAsync);

        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default) => TryEnableAsync(cancellationToken);

        /// <summary>
        /// Where it is required, two-factor authentication is switched on (the settings' two-factor switch, saved on the
        /// server); true once it is.
        /// </summary>
        private async Task<bool> TryEnableAsync(CancellationToken cancellationToken) =>
            await _userRepository.GetIsSecurity2FARequiredAsync(cancellationToken)
            && await _clientPreferencesRepository.Save(PreferenceKeys.Security2FAKey, true);
    }
}
