/*
 * Opens the disclosure screen for a crypto order confirmation. It passes the confirmation's
 * disclosure HTML string as the navigation parameter and forwards the command's cancellation token
 * to the navigation call. The disclosure text is read from the data context when the command runs,
 * so the context must be set by then.
 */
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using FenvaRex.Mobile.Core.Actions.PushNotifications;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.TradeConfirmation.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.TradeConfirmation
{
    public class NavigateToDisclosureCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<ICryptoOrderConfirmationViewModel>, INavigateToDisclosureCommandBuilder
    {
        private readonly IExtendedMvxNavigationService _navigationService;

        public NavigateToDisclosureCommandBuilder(IExtendedMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// Shows the confirmation's disclosure text in the disclosures screen.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default) =>
            _navigationService.Navigate<ZeroHashDisclosureViewModel, string>(DataContext.ZeroHashDisclosureHtml, cancellationToken: cancellationToken);
    }
}
