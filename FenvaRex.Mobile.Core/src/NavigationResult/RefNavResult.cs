/*
 * Holds one value-type value inside a reference type; its only constructor is private, so
 * instances can only be created inside the class itself.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.NavigationResult
{
    public class RefNavResult<TValue> where TValue : struct
    {
        private readonly TValue _value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private RefNavResult(TValue value) => _value = value;
    }
}
