using System;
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
    public void SetInitialValues(AlertExpiry alertExpiry, DateTime? expiryDateTimeUtc)
    {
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
  }
}
