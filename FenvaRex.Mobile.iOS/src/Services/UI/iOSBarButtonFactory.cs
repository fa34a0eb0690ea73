/*
 * Provides one lazily created instance for the whole process, which receives its theme repository
 * later through Inject rather than in its constructor.
 */
using UIKit;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.iOS.Services.UI
{
    public class iOSBarButtonFactory : IInjector<IThemeRepository>
    {
        private static iOSBarButtonFactory _instance;

        private IThemeRepository _themeRepository;

        public static iOSBarButtonFactory Instance
        {
            get
            {
                // Created on the first read and returned unchanged afterwards.
                return _instance ?? (_instance = new iOSBarButtonFactory());
            }
        }

        public void Inject(IThemeRepository service)
        {
            // Replaces any repository injected before. Until it is called, the field is null.
            _themeRepository = service;
        }
    }
}
