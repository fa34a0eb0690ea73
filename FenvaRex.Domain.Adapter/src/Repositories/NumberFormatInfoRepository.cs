/*
 * Exposes number-format settings and a default NumberFormatInfo as properties that are filled at
 * construction and refilled on Refresh. Setup reads everything from PlatformCultureUs.Instance and
 * copies single separators and signs into separate properties. It also builds a reduced
 * NumberFormatInfo that carries only the two decimal separators.
 */
using System.Collections.Concurrent;
using System.Globalization;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Domain.Adapter.Repositories
{
    [SingleInstanceIoCRegistration(false)]
    public class NumberFormatInfoRepository : INumberFormatInfoRepository
    {
        private readonly IPlatformCulture _platformCulture;

        private NumberFormatInfo _numberFormatInfoHolder;
        /// <summary>
        /// Starts with two entries, keyed by new IsoCurrencyNumberFormatInfoParams and
        /// UsNumberFormatInfoParams instances; finding them again depends on how those key types
        /// define equality.
        /// </summary>
        private readonly ConcurrentDictionary<INumberFormatInfoParams, NumberFormatInfo> _numberFormatInfoCache
            = new ConcurrentDictionary<INumberFormatInfoParams, NumberFormatInfo>
            {
                [new IsoCurrencyNumberFormatInfoParams()] = new IsoCurrencyNumberFormatInfo(),
                [new UsNumberFormatInfoParams()] = new UsNumberFormatInfo()
            };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NumberFormatInfoRepository(IPlatformCulture platformCulture)
        {
            _platformCulture = platformCulture;
            // Setup runs here so every property is set before the instance is first used.
            Setup(platformCulture);
        }

        public NumberFormatInfo DefaultNumberFormatInfo { get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public string NumberDecimalSeparator { get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public string NegativeSign { get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public string CurrencyGroupSeparator { get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public string CurrencyDecimalSeparator { get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public string PositiveSign { get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Refresh()
        {
            // Re-runs Setup with the culture captured at construction; the properties are replaced
            // one after another, not in a single swap.
            Setup(_platformCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Setup(IPlatformCulture platformCulture)
        {
            DefaultNumberFormatInfo = PlatformCultureUs.Instance.Culture.NumberFormat;
            NumberDecimalSeparator = DefaultNumberFormatInfo.NumberDecimalSeparator;
            NegativeSign = DefaultNumberFormatInfo.NegativeSign;
            CurrencyGroupSeparator = DefaultNumberFormatInfo.CurrencyGroupSeparator;
            CurrencyDecimalSeparator = DefaultNumberFormatInfo.CurrencyDecimalSeparator;
            PositiveSign = DefaultNumberFormatInfo.PositiveSign;

            // A fresh NumberFormatInfo with only the two decimal separators copied in; its other
            // settings keep the defaults of a new NumberFormatInfo.
            _numberFormatInfoHolder = new NumberFormatInfo
            {
                NumberDecimalSeparator = NumberDecimalSeparator,
                CurrencyDecimalSeparator = CurrencyDecimalSeparator
            };
        }
    }
}
