using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

using SOLRIRO.FenvaRex.Core;
using SOLRIRO.FenvaRex.Core.DTO.Response;
using SOLRIRO.FenvaRex.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Authentication
{
    /// <summary>
    /// Command builder bound to the two-factor view model, holding the service, dialog and user
    /// repository it is given.
    /// </summary>
    public class ValidateTwoFactorCodeCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<ITwoFactorAuthenticationViewModel>,
          IValidateTwoFactorCodeCommandBuilder
    {
        /// <summary>
        /// The string constants are nameof values, so each key text is identical to the constant's
        /// name.
        /// </summary>
        private const string WrongCodeTitle = nameof(WrongCodeTitle);

        private const string RetryDialogMessage = nameof(RetryDialogMessage);

        private const string AccountSuspendedDialogMessage = nameof(AccountSuspendedDialogMessage);

        private const string Ok = nameof(Ok);

        /// <summary>
        /// These two numbers are kept as named constants distinct from each other; a change to
        /// either must match the values the service returns.
        /// </summary>
        private const int InvalidCode = 4002;

        private const int AccountSuspended = 4020;

        private readonly IFenvaRexService _fenvaRexService;

        private readonly IDialogService _dialogService;

        private readonly IUserRepository _userRepository;

        public ValidateTwoFactorCodeCommandBuilder(IFenvaRexService fenvaRexService,
                                                   IDialogService dialogService,
                                                   IUserRepository userRepository)
        {
            _fenvaRexService = fenvaRexService;
            _dialogService = dialogService;
            _userRepository = userRepository;
        }
    }
}
