/*
 * Adds Restart to System.Timers.Timer, which stops and then starts it so the interval counts again
 * from now.
 */
namespace FenvaRex.Domain.Adapter.Extensions.TimerExtensions
{
    using System.Runtime.CompilerServices;

    public static class TimerExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Restart(this System.Timers.Timer timer)
        {
            timer.Stop();
            timer.Start();
        }
    }
}
