/*
 * Snackbar resource keys, nested under Common beside the dialog keys in the other part of
 * ResourcesReferences.
 */
namespace FenvaRex.Mobile.Core.Actions.Tracking.References
{
    public static partial class ResourcesReferences
    {
        public static partial class Common
        {
            public static class Snackbars
            {
                public static class UpdateSucceeded
                {
                    /// <summary>
                    /// Key for the body text of a successful-update snackbar.
                    /// </summary>
                    public const string Content = "UpdateSucceededSnackbarContent";
                }

                public static class SomethingWentWrong
                {
                    /// <summary>
                    /// This snackbar has only a title key.
                    /// </summary>
                    public const string Title = "SomethingWentWrongSnackbarTitle";
                }
            }
        }
    }
}
