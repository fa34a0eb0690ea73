using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using MvvmCross;

namespace FenvaRex.Mobile.Core.Commands.InboxCampaign.Interfaces
{
    /// <summary>
    /// Builds the command of OpenInboxCampaignCommandBuilder.
    /// </summary>
    public interface IOpenInboxCampaignCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IInboxCampaignsHolder, IInboxCampaignPO>
    {
    }
}
