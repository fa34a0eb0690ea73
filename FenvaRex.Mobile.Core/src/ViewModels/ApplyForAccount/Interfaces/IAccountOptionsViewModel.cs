/*
 * Declares a view model that exposes account option selector presentation objects in an observable
 * collection.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.ApplyForAccount.Interfaces
{
    public interface IAccountOptionsViewModel : IViewModelBase
    {
        ICiObservableCollection<IAccountOptionSelectorPO> AccountOptions { get; }
    }
}
