/*
 * Maps each search filter to a flag, seeded false for all three keys so lookups find every filter.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Inputs.Interfaces;

namespace FenvaRex.Domain.Adapter.Inputs
{
  public class FilterSettingsConfig : Dictionary<SearchFilters, bool>, IFilterSettingsConfig
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public FilterSettingsConfig()
    {
      this[SearchFilters.BySpreads] = false;
      this[SearchFilters.ByCFDS] = false;
      this[SearchFilters.ByOptionsMarket] = false;
    }
  }
}
