/*
 * Pings the host of a URI with System.Net.NetworkInformation.Ping and returns the round-trip time,
 * or TimeSpan.Zero on any non-success status or exception.
 */
using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Services;

namespace FenvaRex.Mobile.Droid.Services
{
    public class AndroidPingService : PingService
    {
        public override async Task<TimeSpan> Ping(Uri uri, int timeout = 10000)
        {
            try
            {
                using (var ping = new Ping())
                {
                    var result = await ping.SendPingAsync(uri.Host, timeout).ConfigureAwait(false);
                    // RoundtripTime is in milliseconds, so it is read as milliseconds.
                    return result.Status == IPStatus.Success ? TimeSpan.FromMilliseconds(result.RoundtripTime) : TimeSpan.Zero;
                }
            }
            catch
            {
                // The catch has no filter, so any exception, including one from a null uri, ends
                // here, and Zero stands for every kind of failure.
                return TimeSpan.Zero;
            }
        }
    }
}
