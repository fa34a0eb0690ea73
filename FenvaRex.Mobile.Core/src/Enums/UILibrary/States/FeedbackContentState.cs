namespace FenvaRex.Mobile.Core.Enums.UILibrary.States;

/// <summary>
/// State indicating if feedback content is empty
/// </summary>
public enum FeedbackContentState
{
    /// <summary>
    /// Used to tell if feedback content is empty.
    /// </summary>
    Empty,
    NotEmpty
}
