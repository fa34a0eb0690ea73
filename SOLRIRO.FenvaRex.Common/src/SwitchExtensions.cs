using System;

namespace SOLRIRO.FenvaRex.Common
{
    public static class SwitchExtensions
    {
        /// <summary>
        /// Runs the case of the first true condition (cases[i] for conditions[i]); with none true,
        /// runs otherwise.
        /// </summary>
        public static T SwitchOne<T>(this bool[] conditions, Func<T> otherwise, params Func<T>[] cases)
        {
            var index = Array.IndexOf(conditions, true);
            return index < 0 ? otherwise() : cases[index]();
        }
    }
}
