/*
 * Requests a two-factor code for the contact given as the command parameter, then reports the
 * outcome in a single dialog. The view model supplies the authentication token, and the
 * localization provider turns the constant keys into the dialog's texts.
 */
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

using SOLRIRO.FenvaRex.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Authentication
{
    /// <summary>
    /// Command builder bound to a two-factor view model, taking an Additional2FaMethodPO as its
    /// command parameter: it asks for a code to be sent to that contact and tells whether it was.
    /// </summary>
    public class RequestTwoFactorCodeCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<ITwoFactorAuthenticationViewModel, Additional2FaMethodPO>,
          IRequestTwoFactorCodeCommandBuilder
    {
        /// <summary>
        /// Each key equals its own constant name through nameof, so renaming a constant changes the
        /// localization key it looks up.
        /// </summary>
        private const string ProblemWithRequestingMessage = nameof(ProblemWithRequestingMessage);

        private const string AuthenticationCodeHasBeenSent = nameof(AuthenticationCodeHasBeenSent);

        private const string Success = nameof(Success);

        private const string Ok = nameof(Ok);

        private const string Error = nameof(Error);

        private readonly IFenvaRexService _fenvaRexService;

        private readonly IDialogService _dialogService;

        public RequestTwoFactorCodeCommandBuilder(IFenvaRexService fenvaRexService, IDialogService dialogService)
        {
            _fenvaRexService = fenvaRexService;
            _dialogService = dialogService;
        }

        protected override async Task ExecuteCommandAction(Additional2FaMethodPO parameter, CancellationToken cancellationToken = default)
        {
            // The flag starts true, and only a Refit ApiException clears it. Any other exception
            // propagates, and then no dialog is shown.
            var sent = true;
            try
            {
                // DataContext.AuthDetails must already be set on the view model, and a null
                // parameter fails here with an exception that is not an ApiException, so it
                // escapes the catch.
                await _fenvaRexService.RequestTwoFactorCodeAsync(DataContext.AuthDetails.TwoFactorAuthenticationToken, parameter.ContactId, cancellationToken);
            }
            catch (Refit.ApiException)
            {
                sent = false;
            }

            // One dialog is shown either way: a successful send gives the Success title and the
            // sent message, a failed one the Error title and the problem message, both with the
            // same Ok button.
            await _dialogService.ShowDialog(DialogBuilder.Builder
                .AddTitle(LocalizationProvider[sent ? Success : Error])
                .AddMessage(LocalizationProvider[sent ? AuthenticationCodeHasBeenSent : ProblemWithRequestingMessage])
                .AddFirstButton(LocalizationProvider[Ok])
                .Create());
        }
    }
}
