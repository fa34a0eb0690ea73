/*
 * Holds the expiry choice for a price alert on top of ExpirationTypeOption<AlertExpiry>. The base
 * is given GTD in the constructor and GTC as the default type. SetInitialValues seeds the state
 * through the base, and UpdateExpiryDateTime clears the date for one-shot alerts. Read-only views
 * map the state to the mobile enum and a date.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.Validators;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Options.Abstractions;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Options
{
  /// <summary>
  /// Expiration option for price alerts; the applicability type is AlertExpiry.
  /// </summary>
  public class PriceAlertExpirationTypeOption : ExpirationTypeOption<AlertExpiry>, IPriceAlertExpirationTypeOption, IPriceAlertExpirationProperties
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PriceAlertExpirationTypeOption(
      string titleKey,
      Dictionary<AlertExpiry, string> segments,
      FluentValidation.IValidator validator,
      ITimerWrapperFactory timerWrapperFactory)
      : base(titleKey, segments, AlertExpiry.GTD, validator, timerWrapperFactory)
    {
    }

    protected override AlertExpiry DefaultExpiryType => AlertExpiry.GTC;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetInitialValues(AlertExpiry alertExpiry, DateTime? expiryDateTimeUtc)
    {
      // Applicability and expiry are applied together by the base.
      SetInitialExpiry(alertExpiry, expiryDateTimeUtc);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void UpdateExpiryDateTime()
    {
      // A one-shot alert has no expiry date, so the value is cleared.
      if (OptionApplicabilityType == AlertExpiry.OneShot)
        ExpiryDateTimeUtc = new DateTime?();
      else
        base.UpdateExpiryDateTime();
    }

    /// <summary>
    /// Only GTD maps to Date; every other value, OneShot included, maps to GTC.
    /// </summary>
    public FenvaRex.Mobile.Core.Enums.PriceAlertExpirationTypeEnum PriceAlertExpirationTypeEnum =>
      ExpiryType == AlertExpiry.GTD ? FenvaRex.Mobile.Core.Enums.PriceAlertExpirationTypeEnum.Date : FenvaRex.Mobile.Core.Enums.PriceAlertExpirationTypeEnum.GTC;

    /// <summary>
    /// For a OneShot alert this reads null once UpdateExpiryDateTime has run.
    /// </summary>
    public DateTime? Date => ExpiryDateTimeUtc;

    public event System.ComponentModel.PropertyChangedEventHandler OnPropertyChanging
    {
      // This event has no storage of its own; handlers join PropertyChanged, so they run after a
      // change rather than before it.
      add => PropertyChanged += value;
      remove => PropertyChanged -= value;
    }

    /// <summary>
    /// Destroy and Dispose are the same operation.
    /// </summary>
    public void Destroy() => Dispose();
  }
}
