/*
 * Exposes the two-letter ISO language code of the current UI culture, for example "en".
 */
using System.Globalization;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Device;

public class CurrentUiCultureWrapper : ICurrentUiCultureWrapper
{
    public string TwoLetterISOLanguageName => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
}
