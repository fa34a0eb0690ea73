/*
 * Mutable holder of three independent flags for one search filter: FilterSettingsBuilder sets
 * Visible and IsUsed, and FilterSettings reads them to compute CanUserFilter and the current
 * config. Nothing in the class keeps the flags consistent with one another.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Inputs.Interfaces;

namespace FenvaRex.Domain.Adapter.Inputs
{
  public class FilterProperty : IFilterProperty
  {
    /// <summary>
    /// Backs IsUsed.
    /// </summary>
    private bool _value;
    private bool _visible;
    private bool _available;
    
    #region properties
    public bool Visible
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _visible; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _visible = value; }
    }

    public bool IsUsed
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _value = value; }
    }

    public bool Available
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _available; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _available = value; }
    }
    #endregion
  }
}
