/*
 * Backs a selectors page that holds no state of its own; Initialize only awaits the base
 * initialization, with no added steps.
 */
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.PresentationObjects.Dialogs;
using FenvaRex.Mobile.Core.ViewModels.Base;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.ViewModels.UILibrary
{
    [Title("Selectors")]
    public class UILibrarySelectorsViewModel : ViewModelBase
    {
        public UILibrarySelectorsViewModel()
        {
        }

        public override async Task Initialize()
        {
            await base.Initialize();
        }
    }
}
