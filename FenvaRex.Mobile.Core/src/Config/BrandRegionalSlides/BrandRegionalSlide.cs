/*
 * Plain data for one region and language pair and its slides. Each property only reads or writes
 * its own field, and the setters are marked NoInlining, so the JIT never inlines them.
 */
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
            get => _region;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _region = value;
        }

        public string Language
        {
            get => _language;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _language = value;
        }

        /// <summary>
        /// Slides in display order.
        /// </summary>
        public List<RegionalSlide> Slides
        {
            // Nothing here creates the list, so Slides reads null until a caller assigns one.
            get => _slides;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _slides = value;
        }
    }
}
