using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Extensions
{
    /// <summary>
    /// Times a task from the first time it is asked about: that first call starts its clock, later
    /// calls read the time since then.
    /// </summary>
    public static class TaskTimingExtensions
    {
        private static readonly ConditionalWeakTable<Task, Stopwatch> Clocks = new ConditionalWeakTable<Task, Stopwatch>();

        public static System.TimeSpan TimeElapsed(this Task task) => Clocks.GetValue(task, _ => Stopwatch.StartNew()).Elapsed;
    }
}
