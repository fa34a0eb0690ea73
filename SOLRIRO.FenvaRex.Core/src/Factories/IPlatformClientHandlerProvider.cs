/*
 * Supplies an HttpMessageHandler through a getter marked so the JIT never inlines it.
 */
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace SOLRIRO.FenvaRex.Core.Factories
{
    public interface IPlatformClientHandlerProvider
    {
        HttpMessageHandler Handler { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
