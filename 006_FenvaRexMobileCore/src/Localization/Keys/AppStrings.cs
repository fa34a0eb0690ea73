namespace FenvaRex.Mobile.Core.Localization.Keys
{
    /// <summary>
    /// Keys of the app's localized texts.
    /// </summary>
    public static class AppStrings
    {
        public const string News = nameof(News);
    }
}
