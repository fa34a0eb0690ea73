using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.InboxCampaign.Interfaces
{
    /// <summary>
    /// Builds the command of CloseInboxCampaignCommandBuilder.
    /// </summary>
    public interface ICloseInboxCampaignCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IInboxCampaignViewModel>
    {
    }
}
