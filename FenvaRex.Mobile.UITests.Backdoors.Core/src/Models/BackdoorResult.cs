/*
 * Generic response that adds a read-only typed Result to the Error it inherits from BackdoorError.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.UITests.Backdoors.Common.Models
{
    public class BackdoorResult<T> : BackdoorError
    {
        readonly T _result;

        public T Result
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _result; }
        }
    }
}
