/*
 * Snapshot of a query and the three IsUsed flags, read once in the constructor. Later changes to
 * the settings object do not reach the form, because the get-only properties are never set again.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Inputs.Interfaces;

namespace FenvaRex.Domain.Adapter.Inputs
{
  public class MarketSearchForm : IMarketSearchForm
  {

    #region properties
    public string Query
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
    }

    public bool FilterBySpreads
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
    }

    public bool FilterByCFDS
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
    }

    public bool FilterByOptionsMarket
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
    }
    #endregion

    #region constructor
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MarketSearchForm(string query, IFilterSettings settings)
    {
      Query = query;
      // The indexer needs all three keys present, which FilterSettings provides by seeding them.
      FilterBySpreads = settings[SearchFilters.BySpreads].IsUsed;
      FilterByCFDS = settings[SearchFilters.ByCFDS].IsUsed;
      FilterByOptionsMarket = settings[SearchFilters.ByOptionsMarket].IsUsed;
    }
    #endregion
  }
}
