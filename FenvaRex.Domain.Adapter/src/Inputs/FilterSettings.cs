/*
 * Maps each search filter to its FilterProperty and is seeded with three entries, so indexer reads
 * for those keys find a value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Inputs.Interfaces;

namespace FenvaRex.Domain.Adapter.Inputs
{
  public class FilterSettings : Dictionary<SearchFilters,IFilterProperty>, IFilterSettings
  {
    #region constructors
    [MethodImpl(MethodImplOptions.NoInlining)]
    public FilterSettings()
    {
      this[SearchFilters.BySpreads] = new FilterProperty();
      this[SearchFilters.ByCFDS] = new FilterProperty();
      this[SearchFilters.ByOptionsMarket] = new FilterProperty();
    }

    #endregion

    #region properties
    /// <summary>
    /// True when more than one visible filter is not in use; with all three visible and only
    /// spreads used, two remain, so the result is true.
    /// </summary>
    public bool CanUserFilter
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.Count(d => d.Value.Visible && !d.Value.IsUsed) > 1; } 
    }
    #endregion

    #region public methods
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetSettingValue(SearchFilters key, bool value)
    {
      // The Dictionary indexer throws KeyNotFoundException for any key other than the three seeded
      // ones.
      this[key].IsUsed = value;
    }

    /// <summary>
    /// The configuration holds, per filter, whether it is in use.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IFilterSettingsConfig GetCurrentConfig()
    {
      // The new config already has all three keys set to false, and the loop overwrites each one
      // with the current IsUsed flag.
      var config = new FilterSettingsConfig();
      foreach (var setting in this)
        config[setting.Key] = setting.Value.IsUsed;
      return config;
    }
    #endregion
  }
}
