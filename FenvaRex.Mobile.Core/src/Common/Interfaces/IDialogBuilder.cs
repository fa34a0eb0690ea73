/*
 * Fluent builder for IDialog, where each Add or Set call returns the same builder so calls chain,
 * and Create produces the dialog from the collected settings.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

namespace FenvaRex.Mobile.Core.Common.Interfaces;

/// <summary>
/// A builder interface for the <see cref="IDialog"/> object.
/// </summary>
public interface IDialogBuilder
{
    IDialogBuilder AddTitle(string title);
    IDialogBuilder AddMessage(string message);
    IDialogBuilder AddAccessibilityIdentifier(string id);
    IDialogBuilder AddSubtitle(string subtitle);
    IDialogBuilder AddStyle(DialogStyle style);
    IDialogBuilder AddFirstButton(string buttonText);
    IDialogBuilder AddSecondButton(string buttonText);
    IDialog Create();
    IDialogBuilder SetCancellable(bool isCancellable);
    /// <summary>
    /// The checkbox's checked state comes back through IDialogResult.IsCheckboxChecked.
    /// </summary>
    IDialogBuilder AddCheckboxWithTitle(string checkboxTitle);
    IDialogBuilder AddCheckboxSubtitle(string checkboxSubtitle);
    
    /// <summary>
    /// The handler takes a string, matching IDialog.MessageClickLinkAction.
    /// </summary>
    IDialogBuilder AddClickLinkMessageAction(Action<string> action);
}
