namespace FenvaRex.Mobile.Core.Enums;

public enum State
{
    /// <summary>
    /// Whether a screen creates a new item or edits an existing one.
    /// </summary>
    Create,
    Update
}
