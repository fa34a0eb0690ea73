/*
 * Closes the inbox campaign page through the extended navigation service and hands back the
 * campaign selected on it as the page's result. The bound view model is both the page being closed
 * and the source of that result, so DataContext must be set before the command runs.
 */
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.InboxCampaign.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.InboxCampaign
{
    public class CloseInboxCampaignCommandBuilder : AsyncGuardedDataContextCommandBuilder<IInboxCampaignViewModel>, ICloseInboxCampaignCommandBuilder
    {
        private readonly IExtendedMvxNavigationService _navigationService;
       
        public CloseInboxCampaignCommandBuilder(IExtendedMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// The cancellation token goes straight to Close, and the command finishes when the close
        /// does.
        /// </summary>
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // The campaign on show goes back as the page's result.
            await _navigationService.Close(DataContext, DataContext.SelectedInboxCampaignPO, cancellationToken);
        }
    }
}
