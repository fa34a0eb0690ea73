using FenvaRex.Mobile.Core.Storage;

namespace FenvaRex.Mobile.Core.Common
{
    /// <summary>
    /// Reads the positions list's stored settings.
    /// </summary>
    public static class PositionSettingsExtractor
    {
        /// <summary>
        /// Editing positions in the list is on for a user of the advanced positions view.
        /// </summary>
        public static PositionSettings GetPositionSettings() => new PositionSettings(Settings.AdvancedPositionsUser);
    }

    public record PositionSettings(bool IsEditActive);
}
