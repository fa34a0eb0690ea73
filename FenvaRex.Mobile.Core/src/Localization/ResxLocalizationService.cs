/*
 * Reports the name of the current UI culture as the app's locale.
 */
using System.Globalization;
using FenvaRex.Mobile.Core.Localization.Interfaces;

namespace FenvaRex.Mobile.Core.Localization
{
    public class ResxLocalizationService : IResxLocalizationService
    {
        /// <summary>
        /// Read on every get, so it follows a culture change on the calling thread.
        /// </summary>
        public string Locale => CultureInfo.CurrentUICulture.Name;
    }
}
