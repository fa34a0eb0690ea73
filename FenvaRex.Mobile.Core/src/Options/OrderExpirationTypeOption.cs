/*
 * Holds the expiry choice for an order, keyed by OrderApplicability, with the shared timing and
 * validation logic in the ExpirationTypeOption base. SetInitialValues records whether the order is
 * new and whether it is DMA, then seeds the base with the applicability and expiry. Those two
 * flags then steer UpdateExpiryDateTime.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Options.Abstractions;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Options
{
  public class OrderExpirationTypeOption :
    ExpirationTypeOption<OrderApplicability>,
    IOrderExpirationTypeOption,
    IOrderExpirationProperties
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public OrderExpirationTypeOption(
      string titleKey,
      Dictionary<OrderApplicability, string> segments,
      FluentValidation.IValidator validator,
      ITimerWrapperFactory timerWrapperFactory)
      : base(titleKey, segments, OrderApplicability.GoodTillDate, validator, timerWrapperFactory)
    {
    }

    /// <summary>
    /// The default returned here is GoodTillCancelled, which differs from the GoodTillDate value
    /// the constructor hands to the base.
    /// </summary>
    protected override OrderApplicability DefaultExpiryType => OrderApplicability.GoodTillCancelled;

    public override string Error
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        base.Error = value;
      }
    }

    public bool IsDMA
    {
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      private set;
    }

    public bool IsNewOrder
    {
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      private set;
    }

    public bool IsOrderExpirationCalendarVisible { get; set; }

    /// <summary>
    /// Sets ExpiryDateTimeUtc exactly as given, null included, without the FillOrKill check in
    /// UpdateExpiryDateTime.
    /// </summary>
    public void SetExpirationDateTime(DateTime? expirationDateTimeUtc) => ExpiryDateTimeUtc = expirationDateTimeUtc;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetInitialValues(
      OrderApplicability orderApplicability,
      DateTime? expiryDateTimeUtc,
      bool isNewOrder,
      bool isDMA)
    {
      // The flags are stored before SetInitialExpiry, so any code it reaches that reads IsNewOrder
      // or IsDMA sees the new values.
      IsNewOrder = isNewOrder;
      IsDMA = isDMA;
      SetInitialExpiry(orderApplicability, expiryDateTimeUtc);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void UpdateExpiryDateTime()
    {
      // Only a new DMA FillOrKill order clears the expiry. For example, editing an existing DMA
      // FillOrKill order (IsNewOrder false) still uses the base rule.
      if (IsDMA && IsNewOrder && OptionApplicabilityType == OrderApplicability.FillOrKill)
        ExpiryDateTimeUtc = null;
      else
        base.UpdateExpiryDateTime();
    }
  }
}
