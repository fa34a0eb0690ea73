/*
 * Declares a view-model contract that holds observable collections of themes, up/down themes and
 * menu sections, with a settable selection for each theme kind.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Themes;
using FenvaRex.Mobile.Core.ViewModels.Base;
using SOLRIRO.Shared.Abstractions.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface ISelectThemeViewModel : IViewModelBase, IThemeRepositoryOwner
    {
        /// <summary>
        /// Both selections have setters, so a bound view can write back whichever item the user
        /// picks.
        /// </summary>
        IUpDownThemePO SelectedUpDownTheme { get; set; }

        IThemePO SelectedTheme { get; set; }

        ICiObservableCollection<IThemePO> Themes { get; }

        ICiObservableCollection<IUpDownThemePO> UpDownThemes { get; }

        ICiObservableCollection<IMenuSectionPO> SectionItems { get; }
    }
}
