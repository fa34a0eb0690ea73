/*
 * Defines a UI-library page titled "Banners" that adds nothing to ViewModelBase. It has no
 * properties or commands of its own, and its constructor does no work.
 */
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.UILibrary;
using FenvaRex.Mobile.Core.PresentationObjects.UILibrary.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using Humanizer;

namespace FenvaRex.Mobile.Core.ViewModels.UILibrary
{
    [Title("Banners")]
    public class UILibraryBannersViewModel : ViewModelBase
    {
        public UILibraryBannersViewModel()
        {
        }
    }
}
