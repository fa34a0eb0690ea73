namespace FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums
{
    /// <summary>
    /// How a member relates to the UI thread.
    /// </summary>
    public enum UiThreadUsage
    {
        NotApplicable,
        RequiredAlways,
        RequiredIfInvokedInWorkerThread
    }
}
