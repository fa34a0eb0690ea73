/*
 * Measures the time to reach a URI as a TimeSpan in two ways, one of them through HttpClient; both
 * take an int timeout that defaults to 10000.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IPingService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TimeSpan> Ping(Uri uri, int timeout = 10000);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TimeSpan> PingUsingHttpClient(Uri uri, int timeout = 10000);
    }
}
