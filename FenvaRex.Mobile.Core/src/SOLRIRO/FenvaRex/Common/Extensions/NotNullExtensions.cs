using System;
using System.Runtime.CompilerServices;

namespace SOLRIRO.FenvaRex.Common.Extensions
{
    public static class NotNullExtensions
    {
        /// <summary>
        /// The value itself; null throws ArgumentNullException naming the caller's expression
        /// (for constructor guards: <c>_x = x.NotNull();</c>).
        /// </summary>
        public static T NotNull<T>(this T value, [CallerArgumentExpression("value")] string expression = null)
            where T : class =>
            value ?? throw new ArgumentNullException(expression);
    }
}
