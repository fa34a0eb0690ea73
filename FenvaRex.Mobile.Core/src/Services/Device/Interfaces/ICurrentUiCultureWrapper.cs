/*
 * Exposes only the two-letter ISO 639-1 language name of the current UI culture, such as "en".
 */
namespace FenvaRex.Mobile.Core.Services.Device.Interfaces
{
    public interface ICurrentUiCultureWrapper
    {
        string TwoLetterISOLanguageName { get; }
    }
}
