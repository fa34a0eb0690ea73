using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages;

/// <summary>
/// Carries the FX conversion rates the rates service has just refreshed.
/// </summary>
public class FxCurrencyRatesCalculatedMessage : MvxMessage
{
    public FxCurrencyRatesCalculatedMessage(object sender, IList<IFxConversionRate> rates) : base(sender)
    {
        Rates = rates;
    }

    public IList<IFxConversionRate> Rates { get; }
}
