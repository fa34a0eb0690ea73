/*
 * Builds FilterSettings from a config of filter flags in three steps that Build runs in a fixed
 * order. The spreads, CFD and options steps make each filter visible and used exactly when its
 * config flag is true. The override step then adjusts IsUsed according to how many config flags
 * are true. The private steps read the config from the field that Build sets, so they only work
 * after Build has stored it.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;

namespace FenvaRex.Domain.Adapter.Inputs
{
  public class FilterSettingsBuilder : IFilterSettingsBuilder
  {
    #region field
    private readonly IInterestingItemsRepository _repository;
    private readonly ITradingAccountsService _tradingAccountsService;
    private IFilterSettingsConfig _filterSettingsConfig;
    #endregion

    #region constructors
    [MethodImpl(MethodImplOptions.NoInlining)]
    public FilterSettingsBuilder(IInterestingItemsRepository repository, ITradingAccountsService tradingAccountsService)
    {
      _repository = repository;
      _tradingAccountsService = tradingAccountsService;
    }
    #endregion

    #region public methods
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IFilterSettings Build(IFilterSettingsConfig filterSettingsConfig)
    {
      // Stored in a field because the private steps read it from here rather than taking a
      // parameter.
      _filterSettingsConfig = filterSettingsConfig;
      var filterSettings = new FilterSettings();
      SetSettingsForSpreadsAndCFDS(filterSettings);
      SetSettingsForOptions(filterSettings);
      // Runs last so that it replaces the IsUsed values set by the first two steps.
      OverrideSettingsWithUserPreferences(filterSettings);
      return filterSettings;
    }
    #endregion

    #region private methods


    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OverrideSettingsWithUserPreferences(FilterSettings filterSettings)
    {
      // Keeps only the config entries that are true; their count selects the case below.
      var availableFilterSettings = _filterSettingsConfig.Where(kvp => kvp.Value).ToDictionary(x => x.Key, x => x.Value);
      
      switch (availableFilterSettings.Count)
      {
        // No flag is true, so the earlier steps already left every filter hidden and unused.
        case 0:
          break;

        // Every kept value is true, so each visible filter is switched on; hidden filters keep the
        // IsUsed false from the earlier steps.
        case 1:
          foreach (var filterSetting in filterSettings)
          {
            if(filterSetting.Value.Visible == false)
              continue;
            
            filterSetting.Value.IsUsed = availableFilterSettings.FirstOrDefault().Value;
          }

          break;
        
        default:
          // A missing key leaves spreadsBettingCfd false.
          _filterSettingsConfig.TryGetValue(SearchFilters.BySpreads, out var spreadsBettingCfd);

          if (filterSettings[SearchFilters.ByOptionsMarket] != null)
          {
            // Options are used only when visible and spreads are off in the config; with all three
            // flags true, spreads and CFDs end up used and options do not.
            filterSettings[SearchFilters.ByOptionsMarket].IsUsed = filterSettings[SearchFilters.ByOptionsMarket].Visible && spreadsBettingCfd == false;
          }

          if(filterSettings[SearchFilters.ByCFDS] != null)
          {
            filterSettings[SearchFilters.ByCFDS].IsUsed = filterSettings[SearchFilters.ByCFDS].Visible;
          }

          if (filterSettings[SearchFilters.BySpreads] != null)
          {
            filterSettings[SearchFilters.BySpreads].IsUsed = filterSettings[SearchFilters.BySpreads].Visible;
          }
          
          break;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetSettingsForOptions(FilterSettings filterSettings)
    {
      // A missing key leaves hasOptions false, so the options filter ends up hidden and unused.
      _filterSettingsConfig.TryGetValue(SearchFilters.ByOptionsMarket, out bool hasOptions);
      filterSettings[SearchFilters.ByOptionsMarket].Visible = hasOptions;
      filterSettings[SearchFilters.ByOptionsMarket].IsUsed = hasOptions;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetSettingsForSpreadsAndCFDS(FilterSettings filterSettings)
    {
      // As with options, a missing key counts as false.
      _filterSettingsConfig.TryGetValue(SearchFilters.BySpreads, out bool hasSpreads);
      _filterSettingsConfig.TryGetValue(SearchFilters.ByCFDS, out bool hasCfds);
      
      filterSettings[SearchFilters.BySpreads].Visible = hasSpreads;
      filterSettings[SearchFilters.ByCFDS].Visible = hasCfds;
      
      filterSettings[SearchFilters.BySpreads].IsUsed = hasSpreads;
      filterSettings[SearchFilters.ByCFDS].IsUsed = hasCfds;
    }
    #endregion
  }
}
