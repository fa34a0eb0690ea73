// Stand-in for the XM.UiLib UI library (not served here): the one value the Core names.
namespace XM.UiLib.Navigation
{
    /// <summary>
    /// What follows a shown message.
    /// </summary>
    public enum MessagePostAction
    {
        Dismiss
    }
}
