/*
 * Base for measuring how long an address takes to answer; derived classes implement Ping and can
 * use the HTTP measurement given here.
 */
using System.Diagnostics;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Services
{
    public abstract class PingService : IPingService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public abstract Task<TimeSpan> Ping(Uri uri, int timeout = 10000);

        /// <summary>
        /// The time an HTTP GET of the address takes to answer.
        /// </summary>
        public async Task<TimeSpan> PingUsingHttpClient(Uri uri, int timeout = 10000)
        {
            using var httpClient = new HttpClient { Timeout = TimeSpan.FromMilliseconds(timeout) };
            var stopwatch = Stopwatch.StartNew();
            using var response = await httpClient.GetAsync(uri);
            // GetAsync by default waits until the response body is read, so the time includes the
            // download; any status code counts, and exceeding the timeout throws instead of
            // returning.
            return stopwatch.Elapsed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected PingService()
        {
        }
    }
}
