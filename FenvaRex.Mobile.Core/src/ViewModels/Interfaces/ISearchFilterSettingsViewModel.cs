/*
 * Contract for a filter settings view model that takes a filter settings config when it starts and
 * returns filter settings as its result, exposing its items and the initial config.
 */
using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Common.Interfaces;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface ISearchFilterSettingsViewModel : IFilterSettingsMarketsViewModel, IMvxViewModel<IFilterSettingsConfig, IFilterSettings>
    {
        ICiObservableCollection<POBase> Items { get; }

        IFilterSettingsConfig InitialConfig { get; }
    }
}
