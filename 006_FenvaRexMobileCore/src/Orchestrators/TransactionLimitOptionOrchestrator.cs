using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Mobile.Core.Account.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Orchestrators.Abstractions;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.Services.PriceProvider.Interfaces;
using Humanizer;

namespace FenvaRex.Mobile.Core.Orchestrators
{
  /// <summary>
  /// Orchestrator that keeps a selectable transaction limit option's values up to date; Calculate
  /// picks one of three ways, from profit and loss, from points or from price.
  /// </summary>
  public class TransactionLimitOptionOrchestrator : OrchestratorBase<ISelectableTransactionLimitOption>, ITransactionLimitOptionOrchestrator
  {
    /// <summary>
    /// Only this class can set it, so callers can read the subscription state but cannot change it.
    /// </summary>
    public bool Subscribed
    {
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      private set;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Subscribe()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Unsubscribe()
    {
    }

    /// <summary>
    /// CallerMemberName passes the calling member's name when no argument is given.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RaiseSubjectOnPropertyChanged([CallerMemberName] string propertyName = null)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OpenPositionsPoolOnPositionsUpdated(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MarketOnValueChanged(object sender, PriceChange e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SubjectOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
    }

    /// <summary>
    /// The property name comes from CallerMemberName unless the caller passes one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Calculate([CallerMemberName] string propertyName = null)
    {
    }

    /// <summary>
    /// Quantity is nullable, so each calculation must allow for no quantity being set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CalculateFromProfitAndLoss(decimal? quantity, decimal tradePrice)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CalculateFromPoints(decimal? quantity, decimal tradePrice)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CalculateFromPrice(decimal? quantity, decimal tradePrice)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ClearCalculatedValues()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetConstantProperty()
    {
    }
  }
}
