using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums.PushNotifications;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications
{
    /// <summary>
    /// What the notification confirmation actions call on the dialog and the client preferences.
    /// </summary>
    public static class NotificationConfirmationExtensions
    {
        private const string DialogHasBeenShownKey = "NotificationConfirmationDialogHasBeenShown.";

        /// <summary>
        /// Remembers that the confirmation has been offered from the given source.
        /// </summary>
        public static Task<bool> SaveNotificationConfirmationDialogHasBeenShownAsync(this IClientPreferencesRepository clientPreferencesRepository,
            NotificationConfirmationSource source) =>
            clientPreferencesRepository.Save(DialogHasBeenShownKey + source, true);

        /// <summary>
        /// The confirmation offering to enable the notifications the message tells of: the first
        /// button (yes) enables them, the second leaves it for later.
        /// </summary>
        public static IDialog NotificationConfirmationDialog(string message) =>
            DialogBuilder.Builder.AddMessage(message).AddFirstButton(AppResources.Enable).AddSecondButton(AppResources.LaterLabel).Create();

        /// <summary>
        /// Shows the dialog and gives the option the user picked.
        /// </summary>
        public static async Task<DialogOption> ShowAsync(this IDialog dialog)
        {
            if (dialog == null)
                throw new ArgumentNullException(nameof(dialog));

            return (await Mvx.IoCProvider.Resolve<IDialogService>().ShowDialog(dialog)).Option;
        }

        /// <summary>
        /// Shows the dialog without waiting; the callback gets whether the first (yes) or the second
        /// (no) button was picked.
        /// </summary>
        public static void Show(this IDialog dialog, Func<bool, bool, Task> onClosed)
        {
            async Task ShowAndReport()
            {
                var option = await dialog.ShowAsync();
                await onClosed(option == DialogOption.First, option == DialogOption.Second);
            }

            _ = ShowAndReport();
        }
    }
}
