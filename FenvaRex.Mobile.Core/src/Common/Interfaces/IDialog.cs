using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

namespace FenvaRex.Mobile.Core.Common.Interfaces;

/// <summary>
/// A dialog that has a title, subtitle, message and up to 2 buttons.
/// Does not have a dismissal button (e.g. Cancel, Close).
/// </summary>
public interface IDialog : IDialogBase
{
    /// <summary>
    /// A null value hides the part. Only FirstButtonText is required.
    /// </summary>
    string? Title { get; set; }
    string? Subtitle { get; set; }
    string? Message { get; set; }
    string FirstButtonText { get; set; }
    string? SecondButtonText { get; set; }
    /// <summary>
    /// Decides whether the dialog can be dismissed without pressing a button.
    /// </summary>
    bool IsCancellable { get; set; }
    string? CheckboxTitle { get; set; }
    string? CheckboxSubtitle { get; set; }
    DialogStyle Style { get; set; }

    /// <summary>
    /// Receives the link text the user tapped inside the message.
    /// </summary>
    Action<string>? MessageClickLinkAction { get; set; }
}
