/*
 * A guarded action whose data context is a menu switch item and whose payload is
 * SaveClientPreferenceWithConfirmationActionPayload. The constructor stores the common-dialogs
 * service, the client-preferences repository and the confirmation-dialog payload factory in
 * read-only fields. It also declares two get-only string properties for an error title and an
 * error message.
 */
using System.Reactive.Concurrency;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.Actions.Settings.Payloads;
using FenvaRex.Mobile.Core.Commands.Common;
using FenvaRex.Mobile.Core.Factories.Payloads.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Settings
{
    public partial class SaveClientPreferenceWithConfirmationAction : GuardedDataContextAction<IMenuSwitchItemPO, SaveClientPreferenceWithConfirmationActionPayload>, ISaveClientPreferenceWithConfirmationAction
    {
        private readonly ICommonDialogsService _commonDialogsService;
        private readonly IClientPreferencesRepository _clientPreferencesRepository;
        private readonly IConfirmationDialogPayloadFactory _confirmationDialogPayloadFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SaveClientPreferenceWithConfirmationAction(ICommonDialogsService commonDialogsService, IClientPreferencesRepository clientPreferencesRepository, IConfirmationDialogPayloadFactory confirmationDialogPayloadFactory) =>
            (_commonDialogsService, _clientPreferencesRepository, _confirmationDialogPayloadFactory) = (commonDialogsService, clientPreferencesRepository, confirmationDialogPayloadFactory);

        /// <summary>
        /// This is a get-only auto-property, so it can be given a value only by an initializer or
        /// during construction.
        /// </summary>
        private string ErrorTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        private string ErrorMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
