/*
 * Maps each search filter to whether that filter is used.
 */
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Inputs.Interfaces
{
    public interface IFilterSettingsConfig : IDictionary<SearchFilters, bool>
    {

    }
}
