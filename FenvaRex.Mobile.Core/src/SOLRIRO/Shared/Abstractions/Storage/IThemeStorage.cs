using FenvaRex.Mobile.Core.Enums.Theme;

namespace SOLRIRO.Shared.Abstractions.Storage
{
    /// <summary>
    /// Persists the chosen app theme and up/down theme.
    /// </summary>
    public interface IThemeStorage
    {
        Theme? Theme { get; set; }

        UpDownTheme UpDownTheme { set; }

        /// <summary>
        /// The stored up/down theme; NotSpecified when none was stored.
        /// </summary>
        UpDownTheme GetUpDownTheme();
    }
}
