/*
 * Contract for bracketing a measurement with a start call and a finish call that each return a
 * string.
 */
using System.Xml.XPath;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.UITests.Backdoors.Common.Interfaces
{
    public interface IPerformanceBackdoors
    {
        [MethodImpl (MethodImplOptions.NoInlining)]
        string StartMeasure();

        [MethodImpl (MethodImplOptions.NoInlining)]
        string FinishMeasure();
    }
}
