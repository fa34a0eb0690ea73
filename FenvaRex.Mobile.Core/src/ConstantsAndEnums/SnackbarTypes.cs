namespace FenvaRex.Mobile.Core.ConstantsAndEnums
{
    /// <summary>
    /// Keys under which snackbars are shown, so that they can be dismissed by key.
    /// </summary>
    public static class SnackbarTypes
    {
        public const string ToastSuccess = nameof(ToastSuccess);
        public const string AccountSuspendedUnknown = nameof(AccountSuspendedUnknown);
        public const string InvalidLoginUnknownUser = nameof(InvalidLoginUnknownUser);
    }
}
