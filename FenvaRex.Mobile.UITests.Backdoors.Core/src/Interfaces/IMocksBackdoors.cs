/*
 * Contract for switching mocks on or off for UI tests and for reading back a log, both returning
 * strings.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.UITests.Backdoors.Common.Interfaces
{
    public interface IMocksBackdoors
    {

        [MethodImpl (MethodImplOptions.NoInlining)]
        string EnableMocksForUITests(bool enable);

        [MethodImpl (MethodImplOptions.NoInlining)]
        string GetLog();
    }
}
