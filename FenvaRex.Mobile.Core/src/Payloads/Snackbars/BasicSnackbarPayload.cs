namespace FenvaRex.Mobile.Core.Payloads.Snackbars
{
    /// <summary>
    /// A snackbar with only its key, taking the place of the one shown under that key.
    /// </summary>
    public class BasicSnackbarPayload : SnackbarPayload
    {
        public BasicSnackbarPayload(string key)
        {
            Key = key;
        }
    }
}
