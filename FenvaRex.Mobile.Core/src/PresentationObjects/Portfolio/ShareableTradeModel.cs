using System;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio
{
    /// <summary>
    /// A trade as shared from the portfolio: whether sharing it is compliant, its expiry and the time it is read at.
    /// </summary>
    public class ShareableTradeModel
    {
        public bool IsCompliant { get; set; }

        public DateTime ExpiryDateTime { get; set; }

        public DateTime CurrentCurrencyDateTime { get; set; }
    }
}
