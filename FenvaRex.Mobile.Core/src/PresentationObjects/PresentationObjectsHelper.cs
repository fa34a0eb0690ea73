namespace FenvaRex.Mobile.Core.PresentationObjects
{
    /// <summary>
    /// Shared display values of the presentation objects.
    /// </summary>
    public static class PresentationObjectsHelper
    {
        /// <summary>
        /// Shown where a value (a stop, a limit, a trailing stop) is not set.
        /// </summary>
        public const string NotSettedString = "-";
    }
}
