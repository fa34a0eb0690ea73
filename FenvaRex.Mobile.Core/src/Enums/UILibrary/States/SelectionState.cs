namespace FenvaRex.Mobile.Core.Enums.UILibrary.States;

/// <summary>
/// Enum SelectionState.
/// </summary>
public enum SelectionState
{
    /// <summary>
    /// NotSelected is the default.
    /// </summary>
    NotSelected,
    Selected
}
