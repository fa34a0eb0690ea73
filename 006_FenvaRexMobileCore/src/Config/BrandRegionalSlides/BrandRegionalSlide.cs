using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Config.BrandRegionalSlides
{
    /// <summary>
    /// Slide set for one region and language pair.
    /// </summary>
    public class BrandRegionalSlide
    {
        private string _region;
        private string _language;
        private List<RegionalSlide> _slides;

        public string Region
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string Language
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Slides in display order.
        /// </summary>
        public List<RegionalSlide> Slides
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
    }
}
