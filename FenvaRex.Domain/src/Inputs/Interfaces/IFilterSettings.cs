/*
 * Exposes search filter properties keyed by SearchFilters, lets each be toggled, and returns the
 * current configuration.
 */
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Inputs.Interfaces
{
    public interface IFilterSettings
    {
        bool CanUserFilter { get; }
        IFilterProperty this[SearchFilters key] { get; }
        void SetSettingValue(SearchFilters key, bool value);
        IFilterSettingsConfig GetCurrentConfig();
    }
}
