/*
 * Plain data holder for one slide: a title, a background image name, the direction it slides and a
 * list of supporting texts, filled by Json.NET through the public setters. No setter checks its
 * value, so a list missing from the JSON leaves SupportingTexts null.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace FenvaRex.Mobile.Core.Config.BrandRegionalSlides
{
    public class RegionalSlide
    {
        private string _title;
        private string _backgroundImage;
        private SlidingDirection _slidingDirection;
        private List<string> _supportingTexts;

        public string Title
        {
            get => _title;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _title = value;
        }

        public string BackgroundImage
        {
            get => _backgroundImage;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _backgroundImage = value;
        }

        /// <summary>
        /// The direction is written and read as the enum member's name instead of its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public SlidingDirection SlidingDirection
        {
            get => _slidingDirection;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _slidingDirection = value;
        }

        public List<string> SupportingTexts
        {
            get => _supportingTexts;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _supportingTexts = value;
        }
    }
}
