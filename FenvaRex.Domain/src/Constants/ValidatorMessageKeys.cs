/*
 * Message keys for validators, nested per validator so orders and price alerts can each name their
 * key DateInThePast.
 */
using System;

namespace FenvaRex.Domain.Constants
{
    public static class ValidatorMessageKeys
    {
        public static class OrderExpirationValidator
        {
            public const String DateInThePast = "OrderExpirationValidatorDateIsInThePast";
        }

        public static class PriceAlertExpirationValidator
        {
            public const String DateInThePast = "PriceAlertExpirationValidatorDateIsInThePast";
        }
    }
}
