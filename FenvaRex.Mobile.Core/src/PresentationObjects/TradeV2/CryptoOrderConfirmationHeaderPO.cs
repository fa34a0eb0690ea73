/*
 * Holds the header values of a crypto order confirmation: an order id, a trading account code and
 * a last-changed time. The time is formatted into a display string once, in the constructor, so
 * every getter returns a fixed string.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Extensions;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    public class CryptoOrderConfirmationHeaderPO : POBase, ICryptoOrderConfirmationHeaderPO
    {
        private readonly string orderId;
        private readonly string lastChangedDateTimeUtc;
        private readonly string currentTradingAccountCode;

        [MethodImpl(MethodImplOptions.NoInlining)] public CryptoOrderConfirmationHeaderPO(string orderId, DateTime lastChangedDateTimeUtc, string currentTradingAccountCode, bool use12HourFormat)
        {
            this.orderId = orderId;
            // The DateTime is turned into text here using the 12-hour flag. From then on the field
            // named with Utc holds that display string, not a date, and the flag can't be changed
            // for this instance.
            this.lastChangedDateTimeUtc = lastChangedDateTimeUtc.ToLocalGeneralShortDate(use12HourFormat);
            this.currentTradingAccountCode = currentTradingAccountCode;
        }

        public string LastChangedDateTime { [MethodImpl(MethodImplOptions.NoInlining)] get => lastChangedDateTimeUtc; }

        public string OrderId { [MethodImpl(MethodImplOptions.NoInlining)] get => orderId; }

        public string CurrentTradingAccountCode { [MethodImpl(MethodImplOptions.NoInlining)] get => currentTradingAccountCode; }
    }
}
