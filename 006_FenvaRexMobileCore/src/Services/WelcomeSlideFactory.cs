using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Welcome;
using FenvaRex.Mobile.Core.PresentationObjects.Welcome.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// Builds the welcome slides for the device's region once, at construction.
    /// </summary>
    public class WelcomeSlideFactory : IWelcomeSlideFactory
    {
        private readonly IBrandInfoProvider _brandInfoProvider;
        private readonly IRegionalSlidesProvider _regionalSlidesProvider;
        private IList<IWelcomeSlidePO> _slides;

        public WelcomeSlideFactory(IRegionalSlidesProvider regionalSlidesProvider,
                                   IBrandInfoProvider brandInfoProvider)
        {
            _brandInfoProvider = brandInfoProvider;
            _regionalSlidesProvider = regionalSlidesProvider;

            var region = _brandInfoProvider.BrandInfo.DeviceRegion;
            // Region ids in the slide configuration are compared against this translated text, not
            // against the raw region value.
            var regionPath = LI.Text("Regions.Id." + region);

            // First throws InvalidOperationException if no configured region matches, so a missing
            // region fails construction. The slide title and message are resource keys resolved
            // through LI.Text.
            _slides = _regionalSlidesProvider.RegionalSlides.Regions
                                             .Where(r => r.Id == regionPath)
                                             .First().Slides
                                             .Select(x => new WelcomeSlidePO()
                                              {
                                                  Title = LI.Text(x.Title),
                                                  Message = LI.Text(x.Message),
                                                  Image = ImageHelper.GetImage(x.Image)
                                              }).Cast<IWelcomeSlidePO>()
                                             .ToList();
        }
    }
}
