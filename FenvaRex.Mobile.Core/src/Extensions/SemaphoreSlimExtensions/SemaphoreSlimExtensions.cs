/*
 * Releases a semaphore only when its current count is zero, so this call never raises the count
 * above one.
 */
using System.Threading;
using NLog;

namespace FenvaRex.Mobile.Core.Extensions.SemaphoreSlimExtensions
{
    public static class SemaphoreSlimExtensions
    {
        public static void TryRelease(this SemaphoreSlim semaphoreSlim)
        {
            if (semaphoreSlim.CurrentCount == 0)
            {
                semaphoreSlim.Release();
            }
        }
    }
}
