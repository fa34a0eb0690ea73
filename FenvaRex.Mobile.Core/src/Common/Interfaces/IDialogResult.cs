namespace FenvaRex.Mobile.Core.Common.Interfaces;

/// <summary>
/// Represents a result of an interaction with <see cref="IDialog"/>.
/// </summary>
public interface IDialogResult
{
    /// <summary>
    /// A dialog option that a user selected.
    /// </summary>
    DialogOption Option { get; }

    /// <summary>
    /// Returns whether checkbox was checked or not
    /// </summary>
    bool IsCheckboxChecked { get; }
}
