/*
 * Throws a TException, created by reflection with a message naming the source's runtime type, when
 * a caller-supplied condition returns true.
 */
using System;

namespace FenvaRex.Mobile.Core.Helpers.Guardians
{
    /// <summary>
    /// Throws a TException for a source when a condition holds: Guard&lt;T&gt;.ThrowException(this).If(() => ...).
    /// </summary>
    public static class Guard<TException> where TException : Exception
    {
        public static Thrower ThrowException(object source) => new Thrower(source);

        public readonly struct Thrower
        {
            private readonly object _source;

            public Thrower(object source) => _source = source;

            public void If(Func<bool> condition)
            {
                // TException must have a public constructor taking a single string, and a null
                // source leaves the type name blank.
                if (condition())
                    throw (TException)Activator.CreateInstance(typeof(TException), $"Guard failed in {_source?.GetType().Name}");
            }
        }
    }
}
