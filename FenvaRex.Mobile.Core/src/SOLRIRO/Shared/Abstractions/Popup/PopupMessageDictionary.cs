namespace SOLRIRO.Shared.Abstractions.Popup;

/// <summary>
/// The popups the app opens, by name.
/// </summary>
public static class PopupMessageDictionary
{
    /// <summary>
    /// Told to a user whose account is suspended, before the log-out.
    /// </summary>
    public static readonly PopupMessage SuspendedForNonPaymentMinimalRequired =
        new("AccountSuspendedDialogTitle", "AccountSuspendedDialogMessage", "Ok");
}
