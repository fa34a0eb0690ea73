namespace FenvaRex.Mobile.Core.Localization.Keys
{
    /// <summary>
    /// Keys of the app's localized texts.
    /// </summary>
    public static class AppStrings
    {
        public const string News = nameof(News);
        public const string Menu = nameof(Menu);
        public const string Inbox = nameof(Inbox);
        public const string Help = nameof(Help);
        public const string SettingsTitle = nameof(SettingsTitle);
    }
}
