/*
 * Contract for a screen exposing KVPSpoofing items as an observable collection, plus a
 * parameterless synchronous Load method.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IKVPSpoofingViewModel : IViewModelBase
    {
        ICiObservableCollection<IKVPSpoofingPO> KVPSpoofingPOs { get; }
        void Load();
    }
}
