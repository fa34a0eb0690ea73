using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Options.Interfaces
{
    public interface IPriceAlertExpirationTypeOptionFactory
    {
        /// <summary>
        /// An alert expiry option ("good till cancelled" or "good till a date"), whose date starts the
        /// given number of days ahead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IPriceAlertExpirationTypeOption CreateFromDefaultValue(int defaultExpiryPeriod);
    }
}
