using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.InboxCampaign.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;
using MvvmCross;

namespace FenvaRex.Mobile.Core.Commands.InboxCampaign
{
    /// <summary>
    /// Opens the detail page of one inbox campaign. The holder is attached as data context but the
    /// campaign itself comes in as the command parameter.
    /// </summary>
    public class OpenInboxCampaignCommandBuilder : AsyncGuardedDataContextCommandBuilder<IInboxCampaignsHolder, IInboxCampaignPO>, IOpenInboxCampaignCommandBuilder
    {
        private readonly IExtendedMvxNavigationService _navigationService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpenInboxCampaignCommandBuilder(IExtendedMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task ExecuteCommandAction(IInboxCampaignPO parameter, CancellationToken cancellationToken = default)
        {
            // A soft deleted campaign is still in the list, possibly awaiting restore or flush,
            // but must not be opened. Tapping it does nothing.
            if (parameter.SoftDeleted)
            {
                return;
            }

            // The page gets the whole list with the chosen campaign, so it can page through them.
            var deleted = await _navigationService.Navigate<InboxCampaignViewModel, IInboxCampaignViewModelParameter, IInboxCampaignPO>(new InboxCampaignViewModelParameter(parameter, DataContext.InboxCampaigns));
            if (deleted == null)
                return;
            // The page's delete closed it with its campaign: deleted as from the list, once the list shown again is filled anew
            // (its resume), as that list holds it.
            var inbox = (InboxCampaignsViewModel)DataContext;
            await inbox.ViewResumeSemaphore.WaitAsync();
            inbox.ViewResumeSemaphore.Release();
            inbox.DeleteInboxCampaignCommand.Execute(inbox.InboxCampaigns.FirstOrDefault(c => c.CampaignId == deleted.CampaignId));
        }
    }
}
