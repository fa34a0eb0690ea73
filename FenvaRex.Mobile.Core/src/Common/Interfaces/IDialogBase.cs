/*
 * Shared base of dialogs, action sheets and prompts: an accessibility identifier.
 */
namespace FenvaRex.Mobile.Core.Common.Interfaces;

public interface IDialogBase
{
    string? AccessibilityIdentifier { get; set; }
}
