/*
 * Builds a confirmation payload from the localized title and message, looked up by key when Create
 * runs.
 */
using FenvaRex.Mobile.Core.Models.Dialogs;
using FenvaRex.Mobile.Core.Models.Dialogs.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Payloads
{
    public partial class ConfirmationDialogPayloadFactory
    {
        public IConfirmationDialogPayload Create(string titleKey, string messageKey) =>
            new ConfirmationDialogPayload(_localizationProvider[titleKey], _localizationProvider[messageKey]);
    }
}
