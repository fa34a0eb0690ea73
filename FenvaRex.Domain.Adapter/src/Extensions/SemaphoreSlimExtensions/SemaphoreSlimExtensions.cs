/*
 * Adds TryRelease, which releases the semaphore once and swallows any exception, such as
 * SemaphoreFullException when the count is already at its maximum.
 */
namespace FenvaRex.Domain.Adapter.Extensions.SemaphoreSlimExtensions
{
    using System.Runtime.CompilerServices;
    using System.Threading;

    public static class SemaphoreSlimExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TryRelease(this SemaphoreSlim semaphoreSlim)
        {
            try
            {
                semaphoreSlim.Release();
            }
            catch
            {
                // suppressed
            }
        }
    }
}
