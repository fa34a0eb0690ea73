/*
 * Builds the welcome screen slides once, at construction, from the regional slides that match the
 * device's two-letter region and language, and wraps each one in a WelcomeSlidePO.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Welcome;
using FenvaRex.Mobile.Core.PresentationObjects.Welcome.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Services
{
    public class WelcomeSlideFactory : IWelcomeSlideFactory
    {
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IRegionalSlidesProvider _regionalSlidesProvider;
        /// <summary>
        /// Filled once in the constructor. A later change of device region or language does not
        /// rebuild it.
        /// </summary>
        private IList<IWelcomeSlidePO> _slides;

        public WelcomeSlideFactory(IRegionalSlidesProvider regionalSlidesProvider,
                                   IDeviceInfoService deviceInfoService)
        {
            _deviceInfoService = deviceInfoService;
            _regionalSlidesProvider = regionalSlidesProvider;

            // The provider falls back to the default region's slides when the device region has none.
            _slides = _regionalSlidesProvider.GetRegionalSlides(_deviceInfoService.TwoLetterISODeviceRegion,
                                                                _deviceInfoService.TwoLetterISODeviceLanguage)
                                             .Select(x => new WelcomeSlidePO(x)).Cast<IWelcomeSlidePO>()
                                             .ToList();
        }

        /// <summary>
        /// Returns the same list instance on every call, so a caller that changes the list changes
        /// what later callers see.
        /// </summary>
        public IList<IWelcomeSlidePO> GetSlides() => _slides;
    }
}
