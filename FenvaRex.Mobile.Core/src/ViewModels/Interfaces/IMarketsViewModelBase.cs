/*
 * Base contract for the market list view models: a read-only observable collection of items, typed
 * only as IPOBase.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IMarketsViewModelBase : IViewModelBase
    {
        ICiObservableCollection<IPOBase> Items { get; }
    }
}
