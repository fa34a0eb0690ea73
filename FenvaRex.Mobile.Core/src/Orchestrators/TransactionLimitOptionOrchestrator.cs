/*
 * Keeps a transaction limit's price, points and profit/loss values consistent with one another.
 * One of them is the constant property: the one the user last typed, or the one chosen by the
 * selection flags. Calculate derives the other two from it and from a trade price. Subscribe hooks
 * the subject's property changes and the market's price changes, then calculates once. Unsubscribe
 * removes both handlers. Calculate writes subject properties that raise PropertyChanged again, so
 * a flag suppresses that echo.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Orchestrators.Abstractions;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Domain.Enums;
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
    /// Starts as PriceValue, so until the user types a value or selects a mode, points and
    /// profit/loss are derived from the price.
    /// </summary>
    private string _constantProperty = nameof(ISelectableTransactionLimitOption.PriceValue);
    /// <summary>
    /// True only while Calculate runs. Without it, each value Calculate writes would re-enter
    /// SubjectOnPropertyChanged, become the constant property and trigger another calculation.
    /// </summary>
    private bool _calculating;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TransactionLimitOptionOrchestrator(ISelectableTransactionLimitOption subject) : base(subject)
    {
    }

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
      // Repeated calls return early, so the handlers are never attached twice.
      if (Subscribed)
        return;
      Subject.PropertyChanged += SubjectOnPropertyChanged;
      Subject.Market.ValueChanged += MarketOnValueChanged;
      Subscribed = true;
      // Brings the values up to date with the current market right after subscribing.
      Calculate(_constantProperty);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Unsubscribe()
    {
      // Calling this when not subscribed does nothing, so an extra call cannot detach handlers
      // that were never added.
      if (!Subscribed)
        return;
      Subject.PropertyChanged -= SubjectOnPropertyChanged;
      Subject.Market.ValueChanged -= MarketOnValueChanged;
      Subscribed = false;
    }

    /// <summary>
    /// The value the user gave last (price, points or profit/loss) stays as given; the others are
    /// worked out from it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsConstantProperty([CallerMemberName] string propertyName = null) => propertyName == _constantProperty;

    /// <summary>
    /// CallerMemberName passes the calling member's name when no argument is given.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RaiseSubjectOnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      SubjectOnPropertyChanged(Subject, new PropertyChangedEventArgs(propertyName));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MarketOnValueChanged(object sender, PriceChange e)
    {
      Calculate(_constantProperty);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SubjectOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Ignores the changes Calculate makes itself.
      if (_calculating)
        return;
      switch (e.PropertyName)
      {
        case nameof(ISelectableTransactionLimitOption.PriceValue):
        case nameof(ISelectableTransactionLimitOption.PointsValue):
        case nameof(ISelectableTransactionLimitOption.ProfitLossValue):
          // A value the user typed becomes the constant and is recalculated from.
          _constantProperty = e.PropertyName;
          Calculate(e.PropertyName);
          break;
        case nameof(ISelectableTransactionLimitOption.IsPriceSelected):
        case nameof(ISelectableTransactionLimitOption.IsPointsSelected):
        case nameof(ISelectableTransactionLimitOption.IsProfitLossSelected):
          // A selection change only switches the constant property; values are recalculated at the
          // next input or price change.
          SetConstantProperty();
          break;
        case nameof(ISelectableTransactionLimitOption.Quantity):
        case nameof(ISelectableTransactionLimitOption.Direction):
        case nameof(ISelectableTransactionLimitOption.OrderPrice):
          // Inputs that change the result are recalculated against the current constant.
          Calculate(_constantProperty);
          break;
      }
    }

    /// <summary>
    /// The property name comes from CallerMemberName unless the caller passes one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Calculate([CallerMemberName] string propertyName = null)
    {
      var market = Subject.Market;
      // With neither a market price nor an order price there is nothing to measure from, so the
      // values are left as they are.
      if (!market.HasPrice && !Subject.OrderPrice.HasValue)
        return;
      // An order's stop or limit is reckoned from the order's price, a trade's from the price it
      // would open at.
      var tradePrice = Subject.OrderPrice ?? market.GetPriceForDirection(Subject.Direction);
      _calculating = true;
      try
      {
        // Any other name, including PriceValue or null, falls through to the price branch.
        if (propertyName == nameof(ISelectableTransactionLimitOption.ProfitLossValue))
          CalculateFromProfitAndLoss(Subject.Quantity, tradePrice);
        else if (propertyName == nameof(ISelectableTransactionLimitOption.PointsValue))
          CalculateFromPoints(Subject.Quantity, tradePrice);
        else
          CalculateFromPrice(Subject.Quantity, tradePrice);
      }
      finally
      {
        // The finally block resets the flag even if a setter throws, so later changes are not
        // ignored.
        _calculating = false;
      }
    }

    /// <summary>
    /// Buy is +1 and sell is -1, so a positive distance moves the price up for a buy and down for a
    /// sell.
    /// </summary>
    private decimal Sign => Subject.Direction == Direction.Buy ? 1m : -1m;

    /// <summary>
    /// A BetPer of zero is treated as 1 to avoid dividing by zero. For example, a divisor of 10000
    /// and a BetPer of 1 give 10000 points per unit of price.
    /// </summary>
    private decimal PointsPerPrice => Subject.Market.PointFactorDivisor / (Subject.Market.BetPer == 0 ? 1m : Subject.Market.BetPer);

    /// <summary>
    /// Quantity is nullable, so each calculation must allow for no quantity being set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CalculateFromProfitAndLoss(decimal? quantity, decimal tradePrice)
    {
      // A missing or zero quantity cannot yield a distance, because it would divide by zero.
      if (!Subject.ProfitLossValue.HasValue || !quantity.HasValue || quantity == 0)
      {
        ClearCalculatedValues();
        return;
      }
      // Example: a profit/loss of 50 over a quantity of 10 gives a distance of 5. Buying at 100,
      // the price is 105 and the points are 5 × PointsPerPrice.
      var distance = Subject.ProfitLossValue.Value / quantity.Value;
      Subject.PriceValue = tradePrice + Sign * distance;
      Subject.PointsValue = distance * PointsPerPrice;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CalculateFromPoints(decimal? quantity, decimal tradePrice)
    {
      if (!Subject.PointsValue.HasValue)
      {
        ClearCalculatedValues();
        return;
      }
      var distance = Subject.PointsValue.Value / PointsPerPrice;
      Subject.PriceValue = tradePrice + Sign * distance;
      // A null quantity makes the profit/loss null through lifted multiplication.
      Subject.ProfitLossValue = quantity * distance;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CalculateFromPrice(decimal? quantity, decimal tradePrice)
    {
      if (!Subject.PriceValue.HasValue)
      {
        ClearCalculatedValues();
        return;
      }
      // Example: selling at 100 with a price of 95 gives -1 × (95 - 100) = 5, a positive distance.
      var distance = Sign * (Subject.PriceValue.Value - tradePrice);
      Subject.PointsValue = distance * PointsPerPrice;
      Subject.ProfitLossValue = quantity * distance;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ClearCalculatedValues()
    {
      // Only the derived values are cleared; the constant one is kept, so the user's own input
      // survives.
      if (!IsConstantProperty(nameof(ISelectableTransactionLimitOption.PriceValue)))
        Subject.PriceValue = null;
      if (!IsConstantProperty(nameof(ISelectableTransactionLimitOption.PointsValue)))
        Subject.PointsValue = null;
      if (!IsConstantProperty(nameof(ISelectableTransactionLimitOption.ProfitLossValue)))
        Subject.ProfitLossValue = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetConstantProperty()
    {
      // Points are checked before profit/loss, so if both flags are set, points win; with neither
      // flag set, price is used.
      if (Subject.IsPointsSelected)
        _constantProperty = nameof(ISelectableTransactionLimitOption.PointsValue);
      else if (Subject.IsProfitLossSelected)
        _constantProperty = nameof(ISelectableTransactionLimitOption.ProfitLossValue);
      else
        _constantProperty = nameof(ISelectableTransactionLimitOption.PriceValue);
    }
  }
}
