namespace FenvaRex.Mobile.Core
{
    /// <summary>
    /// Keys of localized texts the order screens and notices show.
    /// </summary>
    public static class LocalizableStrings
    {
        public const string CancelTitle = "Cancel";
    }
}
