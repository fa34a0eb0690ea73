/*
 * Contract for asking which portfolio view is active; each answer comes back as a string rather
 * than a bool.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.UITests.Backdoors.Common.Interfaces
{
    public interface IPortfolioBackdoors
    {
        [MethodImpl (MethodImplOptions.NoInlining)]
        string IsSimpleView();

        [MethodImpl (MethodImplOptions.NoInlining)]
        string IsNetView();
    }
}
