using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;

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

        private Task<bool> TryEnableAsync(CancellationToken cancellationToken) =>
            _userRepository.GetIsSecurity2FARequiredAsync(cancellationToken);
    }
}
