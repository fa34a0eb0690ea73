using FenvaRex.Mobile.Core.Models.Dialogs.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Payloads.Interfaces
{
    /// <summary>
    /// Builds the texts of a yes/no confirmation dialog from their keys.
    /// </summary>
    public interface IConfirmationDialogPayloadFactory
    {
        IConfirmationDialogPayload Create(string titleKey, string messageKey);
    }
}
