/*
 * Contract for a markets filter screen whose filter settings can be both read and replaced.
 */
using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IFilterSettingsMarketsViewModel : IViewModelBase
    {
        IFilterSettings Settings { get; set; }
    }
}
