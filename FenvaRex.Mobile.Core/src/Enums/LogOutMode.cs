namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// Why the user is being logged out, or was.
    /// </summary>
    public enum LogOutMode
    {
        None,
        WithConfirmation,
        Inactivity,
        DueToInactivity,
        DueToUnknownAppState,
        NotLoggedIn,
        ServerSideLogout
    }
}
