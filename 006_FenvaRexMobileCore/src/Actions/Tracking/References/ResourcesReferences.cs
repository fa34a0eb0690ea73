namespace FenvaRex.Mobile.Core.Actions.Tracking.References
{
    /// <summary>
    /// Keys of the localized texts the actions show.
    /// </summary>
    public static class ResourcesReferences
    {
        public static class Common
        {
            public static class Dialogs
            {
                public static class CancelOrderFailed
                {
                    public const string Title = "OrderCancellationError";
                }
            }
        }
    }
}
