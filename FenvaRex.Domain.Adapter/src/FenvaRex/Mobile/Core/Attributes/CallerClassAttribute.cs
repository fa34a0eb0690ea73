/*
 * Attribute that keeps the caller name string given where it is applied and returns it unchanged
 * through CallerName; the value is fixed by the constructor.
 */
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Attributes
{
    public class CallerClassAttribute : Attribute
    {
        private readonly string _callerName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CallerClassAttribute(string callerName)
        {
            _callerName = callerName;
        }

        public string CallerName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _callerName;
        }
    }
}
