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
