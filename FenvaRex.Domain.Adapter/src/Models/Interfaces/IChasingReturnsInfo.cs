/*
 * Holds three settable strings for chasing returns: a URL, a terms and conditions text, and an API
 * URL.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Adapter.Models.Interfaces
{
    public interface IChasingReturnsInfo
    {
        string Url { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        string TermsAndConditionsText { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        string ApiUrl { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
