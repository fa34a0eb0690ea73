using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Inputs.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.Abstraction
{
    /// <summary>
    /// One search filter's row: shown while its filter is visible, selected while it is used;
    /// its command switches the filter in the settings it was prepared with.
    /// </summary>
    public class MultiSelectableSettingPO : POBase, IMultiSelectableSettingPO
    {
        private IFilterSettings _settings;
        private IMvxCommand _selectCommand;

        public MultiSelectableSettingPO(SearchFilters filter, string title)
        {
            Filter = filter;
            Title = title;
        }

        public SearchFilters Filter { get; }

        public string Title { get; }

        public bool IsVisible => _settings?[Filter].Visible ?? false;

        public bool IsSelected => _settings?[Filter].IsUsed ?? false;

        public IMvxCommand SelectCommand => _selectCommand ??= new MvxCommand(() =>
        {
            _settings.SetSettingValue(Filter, !IsSelected);
            RaisePropertyChanged(nameof(IsSelected));
        });

        public void Prepare(IFilterSettings settings)
        {
            _settings = settings;
            RaisePropertyChanged(nameof(IsVisible));
            RaisePropertyChanged(nameof(IsSelected));
        }
    }
}
