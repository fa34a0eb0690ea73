namespace FenvaRex.Mobile.Core.Actions.Tracking.References
{
    /// <summary>
    /// Keys of the localized texts the actions show.
    /// </summary>
    public static partial class ResourcesReferences
    {
        public static partial class Common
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
