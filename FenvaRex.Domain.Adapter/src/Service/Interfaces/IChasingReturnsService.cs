/*
 * Returns chasing-returns info when it is judged valid, and builds a URL from a time zone and a
 * key.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Models.Interfaces;

namespace FenvaRex.Domain.Adapter.Service.Interfaces
{
    public interface IChasingReturnsService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IChasingReturnsInfo GetChasingReturnsInfoIfValid();

        [MethodImpl(MethodImplOptions.NoInlining)]
        string CreateUrl(string timeZone, string key);
    }
}
