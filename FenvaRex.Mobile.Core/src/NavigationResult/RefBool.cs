/*
 * Wraps a bool in a reference type that converts implicitly in both directions. Each conversion
 * from bool creates a new instance, and converting a null RefBool to bool throws
 * NullReferenceException.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.NavigationResult
{
    public class RefBool
    {
        private readonly bool _value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private RefBool(bool value) => _value = value;

        public static implicit operator bool(RefBool refBool) => refBool._value;

        public static implicit operator RefBool(bool value) => new RefBool(value);
    }
}
