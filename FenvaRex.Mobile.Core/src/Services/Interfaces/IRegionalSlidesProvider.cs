/*
 * Returns the regional slides for a region and a language; the language is optional and defaults
 * to "en".
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Config.BrandRegionalSlides;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IRegionalSlidesProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<RegionalSlide> GetRegionalSlides(string innerRegion, string innerLanguage = "en");
    }
}
