namespace FenvaRex.Domain.Extensions
{
    using System;
    using FenvaRex.Domain.Enums;

    public static class OrderApplicabilityExtensions
    {
        /// <summary>
        /// A good-till-date order needs its expiry; the other applicabilities need none.
        /// </summary>
        public static bool ValidForGtd(this OrderApplicability applicability, DateTime? expiryDateTimeUtc) =>
            applicability != OrderApplicability.GoodTillDate || expiryDateTimeUtc.HasValue;
    }
}
