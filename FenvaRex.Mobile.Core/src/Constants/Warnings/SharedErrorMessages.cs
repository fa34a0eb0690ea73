namespace FenvaRex.Mobile.Core.Constants.Warnings
{
    /// <summary>
    /// Localization keys of the error titles shared by several screens.
    /// </summary>
    public static class SharedErrorMessages
    {
        public const string OrderError = "OrderError";
    }
}
