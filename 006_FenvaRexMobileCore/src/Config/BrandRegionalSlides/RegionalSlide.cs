using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace FenvaRex.Mobile.Core.Config.BrandRegionalSlides
{
    /// <summary>
    /// One onboarding slide, deserialized from JSON.
    /// </summary>
    public class RegionalSlide
    {
        private string _title;
        private string _backgroundImage;
        private SlidingDirection _slidingDirection;
        private List<string> _supportingTexts;

        public string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string BackgroundImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Read from JSON as the enum member name rather than a number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public SlidingDirection SlidingDirection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Texts shown beneath the title, kept in list order.
        /// </summary>
        public List<string> SupportingTexts
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
    }
}
