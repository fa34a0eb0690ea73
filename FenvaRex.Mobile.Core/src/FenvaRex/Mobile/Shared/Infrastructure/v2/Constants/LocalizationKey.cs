namespace FenvaRex.Mobile.Shared.Infrastructure.v2.Constants
{
    /// <summary>
    /// Keys of the app's texts, by area.
    /// </summary>
    public static class LocalizationKey
    {
        public static class Generic
        {
            public const string ErrorTitle = nameof(ErrorTitle);
        }

        public static class Login
        {
            public const string LoginActionUnauthorizedMessage = nameof(LoginActionUnauthorizedMessage);
        }
    }
}
