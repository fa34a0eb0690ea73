/*
 * Lookup tables from written number-pattern templates to integer codes, one table each for
 * currency, plain-number and percent patterns. In a template, n stands for the number, $ for the
 * currency symbol and % for the percent sign, and spaces and parentheses are literal. Lookups
 * match the exact key text. The indexer throws KeyNotFoundException for an unknown template, while
 * TryGetValue returns false. Each default template in FormattingConstants is a key in the matching
 * table.
 */
namespace FenvaRex.Domain.Constants
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;

    public static class DecimalFormattingPatterns
    {
        #region Public Properties

        /// <summary>
        /// For example, the default positive template "$n" maps to 0.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, int> CurrencyPositivePatterns =
            new Dictionary<string, int>
                {{"$n", 0}, {"n$", 1}, {"$ n", 2}, {"n $", 3}};
        /// <summary>
        /// The codes run from 0 to 15 with no gaps, but they are written out of order. For example,
        /// "n $-" is 10 and "$ n-" is 11. The default "-$n" maps to 1.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, int> CurrencyNegativePatterns =
            new Dictionary<string, int>
                {{"($n)", 0}, {"-$n", 1}, {"$-n", 2}, {"$n-", 3}, {"(n$)", 4}, {"-n$", 5}, {"n-$", 6}, {"n$-", 7}
                    , {"$ n-", 11}, {"$ -n", 12}, {"n $-", 10}, {"-n $", 8}, {"-$ n", 9}, {"n- $", 13}, {"($ n)", 14}
                    , {"(n $)", 15}
                };
        /// <summary>
        /// The default "-n" maps to 1.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, int> NumberNegativePatterns =
            new Dictionary<string, int>
                {
                    { "(n)", 0 },
                    { "-n", 1 },
                    { "- n", 2 },
                    { "n-", 3 },
                    { "n -", 4 },
                };
        /// <summary>
        /// The default "n%" maps to 1.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, int> PercentPositivePattern =
            new Dictionary<string, int>
                {
                    { "n %", 0 },
                    { "n%", 1 },
                    { "%n", 2 }
                };
        /// <summary>
        /// The codes run from 0 to 10. "% n-" is listed before "% -n", so check the numbers rather
        /// than relying on the listing order.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, int> PercentNegativePattern =
            new Dictionary<string, int>
                {
                    { "-n %", 0 },
                    { "-n%", 1 },
                    { "-%n", 2 },
                    { "%-n", 3 },
                    { "%n-", 4 },
                    { "n-%", 5 },
                    { "n%-", 6 },
                    { "-% n", 7 },
                    { "n %-", 8 },
                    { "% -n", 10 },
                    { "% n-", 9 },
                };
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DecimalFormattingPatterns()
        {
        }
    }
}
