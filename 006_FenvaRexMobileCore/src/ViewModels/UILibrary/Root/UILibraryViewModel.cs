using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.UILibrary;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.UILibrary.Root
{
    [Title("UILibrary")]
    public class UILibraryViewModel : ViewModelBase
    {
        /// <summary>
        /// Created empty and never filled here, so the index list shows no entries unless something
        /// else adds them.
        /// </summary>
        public ICiObservableCollection<UILibraryNavigationItemPO> Items { get; private set; } = new CiObservableCollection<UILibraryNavigationItemPO>();

        public UILibraryViewModel()
        {
        }
    }
}
