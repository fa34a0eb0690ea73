/*
 * Contract for the notification settings screen, which exposes its settings grouped in the same
 * section type that the menu uses.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface INotificationSettingsViewModel : IViewModelBase
    {
        ICiObservableCollection<IMenuSectionPO> NotificationSettingsSections { get; }
    }
}
