using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces
{
    /// <summary>
    /// The inbox screen: the user's inbox campaigns.
    /// </summary>
    public interface IInboxCampaignsViewModel : IViewModelBase, IInboxCampaignsHolder
    {
    }
}
