namespace FenvaRex.Mobile.Core.Payloads.Snackbars
{
    /// <summary>
    /// The keys snackbars are shown under, by the part of the app they tell of.
    /// </summary>
    public static class SnackbarMessageTags
    {
        public const string Positions = nameof(Positions);
    }
}
