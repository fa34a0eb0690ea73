using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.InboxCampaign.Interfaces
{
    /// <summary>
    /// Builds the command of MarkAsReadCommandBuilder.
    /// </summary>
    public interface IMarkAsReadCommandBuilder : IAsyncGuardedCommandBuilder<IInboxCampaignPO>
    {
    }
}
