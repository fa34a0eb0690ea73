/*
 * Declares a titled simulation bar page with an empty constructor, so all of its behaviour comes
 * from ViewModelBase.
 */
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.UILibrary
{
    [Title("SimulationBar")]
    public class UILibrarySimulationBarViewModel : ViewModelBase
    {
        public UILibrarySimulationBarViewModel()
        {
        }
    }
}
