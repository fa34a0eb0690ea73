using System;

namespace Solriro.CrossCutting.DataFlow
{
    /// <summary>
    /// Checks of the data a flow hands on: a flow stops where what it needs is not there.
    /// </summary>
    public static class Validation
    {
        /// <summary>
        /// Throws when the condition on the flow's data does not hold.
        /// </summary>
        public static void IsValid(bool condition)
        {
            if (!condition)
            {
                throw new InvalidOperationException("The data handed on does not hold what the flow needs.");
            }
        }
    }
}
