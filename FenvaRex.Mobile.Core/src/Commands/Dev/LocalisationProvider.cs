namespace FenvaRex.Mobile.Core.Commands.Dev
{
    /// <summary>
    /// The developer diagnostic's own labels (a developer screen, not translated).
    /// </summary>
    public static class LocalisationProvider
    {
        public const string LoadingLbl = "Running the diagnostic...";

        public const string SendingResultsLbl = "Sending the results...";
    }
}
