/*
 * Maps readable pattern strings to the integer codes that NumberFormatInfo's pattern properties
 * take, where $ is the currency symbol, n the number and % the percent sign. The repository looks
 * codes up by strings from FormattingConstants, so a string absent from a map throws
 * KeyNotFoundException at lookup. The integer values follow the .NET numbering and must not be
 * renumbered.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace FenvaRex.Domain.Constants {
    public static class DecimalFormattingPatterns {
        /// <summary>
        /// CurrencyPositivePattern accepts codes 0 to 3, so this map covers every layout.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, int> CurrencyPositivePatterns = new ReadOnlyDictionary<string, int>(new Dictionary<string, int> {
            { "$n", 0 },
            { "n$", 1 },
            { "$ n", 2 },
            { "n $", 3 }
        });

        /// <summary>
        /// Codes 0 to 15 cover every negative currency layout; the parenthesised forms show a
        /// negative amount without a minus sign.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, int> CurrencyNegativePatterns = new ReadOnlyDictionary<string, int>(new Dictionary<string, int> {
            { "($n)", 0 },
            { "-$n", 1 },
            { "$-n", 2 },
            { "$n-", 3 },
            { "(n$)", 4 },
            { "-n$", 5 },
            { "n-$", 6 },
            { "n$-", 7 },
            { "-n $", 8 },
            { "-$ n", 9 },
            { "n $-", 10 },
            { "$ n-", 11 },
            { "$ -n", 12 },
            { "n- $", 13 },
            { "($ n)", 14 },
            { "(n $)", 15 }
        });

        /// <summary>
        /// NumberNegativePattern accepts 0 to 4; the default -n is code 1.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, int> NumberNegativePatterns = new ReadOnlyDictionary<string, int>(new Dictionary<string, int> {
            { "(n)", 0 },
            { "-n", 1 },
            { "- n", 2 },
            { "n-", 3 },
            { "n -", 4 }
        });

        /// <summary>
        /// Positive percent codes; the default n% is code 1.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, int> PercentPositivePattern = new ReadOnlyDictionary<string, int>(new Dictionary<string, int> {
            { "n %", 0 },
            { "n%", 1 },
            { "%n", 2 },
            { "% n", 3 }
        });

        /// <summary>
        /// Negative percent codes 0 to 11; the default -n% is code 1.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, int> PercentNegativePattern = new ReadOnlyDictionary<string, int>(new Dictionary<string, int> {
            { "-n %", 0 },
            { "-n%", 1 },
            { "-%n", 2 },
            { "%-n", 3 },
            { "%n-", 4 },
            { "n-%", 5 },
            { "n%-", 6 },
            { "-% n", 7 },
            { "n %-", 8 },
            { "% n-", 9 },
            { "% -n", 10 },
            { "n- %", 11 }
        });
    }
}
