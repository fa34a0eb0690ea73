/*
 * Exposes IDecimalFormatterService as extension methods on decimals through a static instance that
 * SetImplementation sets. Until then, or after ClearImplementation, every call that reaches the
 * service throws CiException. The nullable FromDecimalToString returns an empty string for null
 * without touching the service.
 */
using FenvaRex.Domain.Services.Interfaces;
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Domain.Extensions {
    public static class DecimalFormatterExtension {
        /// <summary>
        /// Static, so one implementation serves every caller in the process.
        /// </summary>
        private static IDecimalFormatterService _instance;

        private static IDecimalFormatterService Instance {
            get {
                if(_instance == null) {
                    throw new CiException("Please instantiate DecimalFormatterExtension after creation of IDecimalFormatterService in IoC container");
                }
                return _instance;
            }
        }

        public static void SetImplementation(IDecimalFormatterService instance) {
            _instance = instance;
        }

        public static void ClearImplementation() {
            _instance = null;
        }

        public static string FromDecimalToString(this decimal? dec, int? precision = null, string currencySymbol = "") =>
            dec.HasValue ?
            dec.Value.FromDecimalToString(precision, currencySymbol) :
            string.Empty;

        public static string FromDecimalToString(this decimal dec, int? precision = null, string currencySymbol = "") => Instance.FromDecimalToString(dec, precision, currencySymbol);

        public static string FromDecimalToPercentsString(this decimal dec) => Instance.FromDecimalToPercentsString(dec);

        public static string FromDecimalToPercentsStringWithoutDecimalPlaces(this decimal dec) => Instance.FromDecimalToPercentsStringWithoutDecimalPlaces(dec);

        /// <summary>
        /// Passes the nullable value on and leaves the null check to the service.
        /// </summary>
        public static string FromDecimalToStringWithLimitPrecision(this decimal? dec, int limitPrecision) => Instance.FromDecimalToStringWithLimitPrecision(dec, limitPrecision);
    }
}
