using System;

namespace FenvaRex.Domain
{
    /// <summary>
    /// Argument checks: a condition that does not hold throws for the named argument.
    /// </summary>
    public static class Requires
    {
        public static bool That(bool condition, string paramName, string message)
        {
            if (!condition)
                throw new ArgumentException($"{paramName} {message}", paramName);
            return true;
        }
    }
}
