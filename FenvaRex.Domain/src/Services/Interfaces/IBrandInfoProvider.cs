using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.WebLinks.Interfaces;

namespace FenvaRex.Domain.Services.Interfaces
{
    /// <summary>
    /// Region and brand data used for account opening and region-specific content.
    /// </summary>
    public interface IBrandInfoProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IReadOnlyDictionary<OpenAccountLinkType, IWebLink> GetOpenAccountLinks();

        /// <summary>
        /// The flag is off by default, so callers only get the artificial PPE region when they ask
        /// for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetInternalRegion(bool shouldIncludeArtificialPPERegion = false);

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetBrandRegionCode();

        /// <summary>
        /// The countries of the brand's current region, with their dialing codes and phone number
        /// lengths.
        /// </summary>
        IEnumerable<ICountryInfo> GetCountriesInfoForCurrentRegion();

        /// <summary>
        /// Where the user recovers a forgotten user name; null when the brand has no such page.
        /// </summary>
        string GetForgottenUsernameLink();
    }
}
