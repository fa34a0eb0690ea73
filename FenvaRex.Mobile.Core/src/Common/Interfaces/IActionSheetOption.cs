namespace FenvaRex.Mobile.Core.Common.Interfaces;

/// <summary>
/// An action sheet option consisting of the title and action.
/// </summary>
public interface IActionSheetOption
{
    /// <summary>
    /// Represents a sort of identifier of an action sheet option.
    /// </summary>
    int Id { get; }

    /// <summary>
    /// A title of an action sheet option.
    /// </summary>
    string Title { get; }

    /// <summary>
    /// An action to be performed when a user picks given option.
    /// </summary>
    Func<Task> Action { get; }
}
