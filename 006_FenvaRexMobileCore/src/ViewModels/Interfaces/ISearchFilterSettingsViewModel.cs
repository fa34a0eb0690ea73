using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// Items holds mixed presentation objects under the POBase base type.
    /// </summary>
    public interface ISearchFilterSettingsViewModel : IFilterSettingsMarketsViewModel
    {
        ICiObservableCollection<POBase> Items { get; }

        IFilterSettingsConfig InitialConfig { get; }
    }
}
