/*
 * Derived CiException with no message or parameter name set.
 */
using System.Runtime.CompilerServices;

namespace SOLRIRO.FenvaRex.Common.Exceptions
{
    public class CiNoInternetConnectionException : CiException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CiNoInternetConnectionException()
        {
        }
    }
}
