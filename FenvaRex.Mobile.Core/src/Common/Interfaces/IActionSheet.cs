using FenvaRex.Mobile.Core.Models.FormattedText;

namespace FenvaRex.Mobile.Core.Common.Interfaces;

/// <summary>
/// An action sheet that supports a list of options.
/// </summary>
public interface IActionSheet : IDialogBase
{
    /// <summary>
    /// A title of an action sheet.
    /// </summary>
    string Title { get; set; }

    /// <summary>
    /// A styled alternative to Title.
    /// </summary>
    FormattedText TitleFormatted { get; set; }

    /// <summary>
    /// A message of an action sheet.
    /// </summary>
    string Message { get; set; }

    /// <summary>
    /// Determines whether cancel text will show or not
    /// </summary>
    bool ShowCancel { get; set; }

    /// <summary>
    /// Determines actionsheet is display as an alert
    /// </summary>
    bool DisplayAsAlert { get; set; }

    /// <summary>
    /// Determines whether the action sheet can be dismissed or not.
    /// If set to false, a user will have to pick one of the predefined options 
    /// to dismiss an action sheet.
    /// Default value is true.
    /// </summary>
    bool IsCancelable { get; set; }

    /// <summary>
    /// A list of options that a user could pick in the action sheet.
    /// </summary>
    List<IActionSheetOption> Options { get; }
}
