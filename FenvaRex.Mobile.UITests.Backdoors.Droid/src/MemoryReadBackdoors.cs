/*
 * Reports current memory use in bytes at both measure points; StartMeasure and FinishMeasure read
 * the same property, so a test gets the change by subtracting the two results.
 */
using FenvaRex.Mobile.Core.Services.Diagnostics;
using FenvaRex.Mobile.UITests.Backdoors.Common;
using FenvaRex.Mobile.UITests.Backdoors.Common.Interfaces;
using FenvaRex.Mobile.UITests.Backdoors.Common.Models;

namespace FenvaRex.Mobile.UITests.Backdoors.Droid
{
    public class MemoryReadBackdoors : BackdoorsBase, IMemoryReadBackdoors, IPerformanceBackdoors
    {
        private readonly IMemoryMonitor _memoryMonitor = new MemoryMonitor();

        public string StartMeasure() => ResultHandler.Invoke(() => _memoryMonitor.CurrentMemoryUsageInBytes);

        public string FinishMeasure() => ResultHandler.Invoke(() =>
        {
            return _memoryMonitor.CurrentMemoryUsageInBytes;
        });
    }
}
