namespace FenvaRex.Mobile.Core.Helpers
{
    /// <summary>
    /// Keys of the values a navigation request carries.
    /// </summary>
    public static class NavigationParamsKeys
    {
        public const string IsRestoration = nameof(IsRestoration);
    }
}
