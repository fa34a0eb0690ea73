namespace FenvaRex.Mobile.Core.Localization.Interfaces
{
    /// <summary>
    /// The language the app's texts are shown in.
    /// </summary>
    public interface IResxLocalizationService
    {
        /// <summary>
        /// The current UI culture's name, e.g. "en-GB".
        /// </summary>
        string Locale { get; }
    }
}
