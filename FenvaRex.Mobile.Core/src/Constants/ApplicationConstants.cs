namespace FenvaRex.Mobile.Core.Constants
{
    /// <summary>
    /// Keys of the snackbar kinds by colour, as the support screen asks them dismissed.
    /// </summary>
    public static class ApplicationConstants
    {
        public const string SnackbarGrayColor = nameof(SnackbarGrayColor);
        public const string SnackbarBlueColor = nameof(SnackbarBlueColor);
        public const string SnackbarRedColor = nameof(SnackbarRedColor);
    }
}
