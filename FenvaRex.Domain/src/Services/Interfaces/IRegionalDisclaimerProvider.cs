/*
 * Returns the disclaimer text for a region and language, both given as strings.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Services.Interfaces
{
    public interface IRegionalDisclaimerProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetRegionalDisclaimer(string innerRegion, string innerLanguage);
    }
}
