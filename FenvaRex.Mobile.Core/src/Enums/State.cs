namespace FenvaRex.Mobile.Core.Enums;

public enum State
{
    /// <summary>
    /// Whether a screen creates a new item or edits an existing one.
    /// </summary>
    Create,
    Update,
    /// <summary>
    /// A transaction being opened, or an existing one being closed or changed.
    /// </summary>
    Open,
    Closing,
    /// <summary>
    /// An item shown, neither created nor edited.
    /// </summary>
    View
}
