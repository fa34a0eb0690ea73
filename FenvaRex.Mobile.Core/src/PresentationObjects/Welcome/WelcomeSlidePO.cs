/*
 * Turns one configured regional welcome slide into a read-only presentation object with a title,
 * supporting text lines, a background image and a sliding direction. Every value is read once in
 * the constructor, and none of the properties has a setter, so later changes to the slide's scalar
 * values are not seen here.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Config.BrandRegionalSlides;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Welcome.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Welcome
{
    public class WelcomeSlidePO : POBase, IWelcomeSlidePO
    {
        #region properties

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WelcomeSlidePO(RegionalSlide regionalSlide)
        {
            Title = regionalSlide.Title;
            // The slide configuration already holds the support text as separate lines.
            SupportingTexts = regionalSlide.SupportingTexts;
            BackgroundImage = regionalSlide.BackgroundImage;
            SlidingDirection = regionalSlide.SlidingDirection;
        }

        public string Title { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public IList<string> SupportingTexts { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public string BackgroundImage { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public SlidingDirection SlidingDirection { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        #endregion
    }
}
