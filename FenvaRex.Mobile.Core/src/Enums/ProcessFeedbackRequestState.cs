namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// Where sending the feedback form stands; the feedback screen closes on Success.
    /// </summary>
    public enum ProcessFeedbackRequestState
    {
        None,
        Success
    }
}
