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
    /// Command builder bound to the two-factor view model: it verifies the typed code, and a
    /// verified code makes the user one of the session it opens and closes the screen.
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

        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            try
            {
                var response = await _fenvaRexService.VerifyTwoFactorCodeAsync(DataContext.AuthDetails.TwoFactorAuthenticationToken, DataContext.TwoFaCode, cancellationToken);
                var user = _userRepository.SetCurrentUserFromSessionId(_userRepository.GetUser().Username, response.Session);
                // The session's account loads on its first read, and the roles are read from it, as after a password log-on.
                _ = user.AccountInformation;
                user.RefreshRoles();
                await DataContext.CloseWithResultCommand.ExecuteAsync(false);
            }
            catch (Refit.ApiException exception)
            {
                var errorCode = (await exception.GetContentAsAsync<ApiErrorResponseDTO>())?.ErrorCode;
                if (errorCode != InvalidCode && errorCode != AccountSuspended)
                    throw;

                await _dialogService.ShowDialog(DialogBuilder.Builder
                    .AddTitle(LocalizationProvider[WrongCodeTitle])
                    .AddMessage(LocalizationProvider[errorCode == InvalidCode ? RetryDialogMessage : AccountSuspendedDialogMessage])
                    .AddFirstButton(LocalizationProvider[Ok])
                    .Create());

                // A suspended account cannot go on: the screen closes as cancelled.
                if (errorCode == AccountSuspended)
                    await DataContext.CloseWithResultCommand.ExecuteAsync(true);
            }
        }
    }
}
