/*
 * Builds a CSS string from a background color and a foreground color, both passed as strings.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface ICssService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        string SetBodyColor(string background, string foreground);
    }
}
