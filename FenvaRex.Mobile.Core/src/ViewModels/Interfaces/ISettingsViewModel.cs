/*
 * Declares a view-model contract that pairs an async preparation command with an observable
 * collection of menu sections.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface ISettingsViewModel : IViewModelBase
    {
        IMvxAsyncCommand PrepareSettingsCommand { get; }

        /// <summary>
        /// The collection has no setter, so its contents change in place rather than being
        /// replaced.
        /// </summary>
        ICiObservableCollection<IMenuSectionPO> SectionItems { get; }
    }
}
