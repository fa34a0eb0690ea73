using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// It encapsulates logic for displaying markets analysis sub menu
    /// </summary>
    public interface IMarketAnalysisViewModel : IViewModelBase
    {
        /// <summary>
        /// A collection of market analysis menu sections
        /// </summary>
        ICiObservableCollection<IMenuSectionPO> SectionItems { get; }
    }
}
