/*
 * Builds a fixed list of icon resource keys and exposes it to the view as an observable collection
 * of icon presentation objects. The constructor creates the collection empty. InitializeViewModel
 * fills it only after the base initialization has finished. The getter returns the same collection
 * instance throughout, so the view binds to it once and sees the added items through the
 * collection's own change notifications.
 */
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.UILibrary;
using FenvaRex.Mobile.Core.ViewModels.Base;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.ViewModels.UILibrary
{
    [Title("Icons")]
    public class UILibraryIconsViewModel : ViewModelBase
    {
        private readonly ICiObservableCollection<UILibraryIconPO> _iconsPathsCollection;
        public ICiObservableCollection<UILibraryIconPO> IconsPathsCollection { get => _iconsPathsCollection; }

        public UILibraryIconsViewModel()
        {
            _iconsPathsCollection = new CiObservableCollection<UILibraryIconPO>();
        }

        protected override async Task InitializeViewModel()
        {
            // ConfigureAwait(true) resumes on the captured context, so the AddRange below runs on
            // the same context as the caller that bound to the collection.
            await base.InitializeViewModel().ConfigureAwait(true);

            // AddRange appends and never clears, so each call to this method adds all 18 icons
            // again.
            _iconsPathsCollection.AddRange(_triangels);
        }

        /// <summary>
        /// Each read builds a new list of 18 objects in declaration order, and each object has only
        /// its ImagePath set to one key.
        /// </summary>
        private List<UILibraryIconPO> _triangels => new List<string>{
            Core.Tools.ToolBox.ResourceKeys.Icons.Star2FullIcon,
            Core.Tools.ToolBox.ResourceKeys.Icons.Star2HalfIcon,
            Core.Tools.ToolBox.ResourceKeys.Icons.Star2OutlineIcon,
            Core.Tools.ToolBox.ResourceKeys.Icons.StackIcon,
            Core.Tools.ToolBox.ResourceKeys.Icons.YearIcon,
            Core.Tools.ToolBox.ResourceKeys.Icons.YearIconOutline,
            Core.Tools.ToolBox.ResourceKeys.Icons.WorldIcon,
            Core.Tools.ToolBox.ResourceKeys.Icons.WorldFilledIcon,
            Core.Tools.ToolBox.ResourceKeys.Icons.SwapIcon,
            Core.Tools.ToolBox.ResourceKeys.Icons.SwapHorizontalIcon,
            Core.Tools.ToolBox.ResourceKeys.Icons.ProfileIcon,
            Core.Tools.ToolBox.ResourceKeys.Icons.MutePriceMovementsOutlineIcon,
            Core.Tools.ToolBox.ResourceKeys.Icons.MutePriceMovementsIcon,
            Core.Tools.ToolBox.ResourceKeys.Icons.LibraryIcon,
            Core.Tools.ToolBox.ResourceKeys.Icons.BriefCaseIcon,
            Core.Tools.ToolBox.ResourceKeys.Icons.BriefCaseStackIcon,
            Core.Tools.ToolBox.ResourceKeys.Icons.BriefCaseMenuIcon,
            Core.Tools.ToolBox.ResourceKeys.Icons.BriefCaseDocumentIcon
        }.Select(x => new UILibraryIconPO { ImagePath = x,

        }).ToList();
    }
}
