using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Shared.Infrastructure.Helpers.v2
{
    public static class DialogServiceExtensions
    {
        /// <summary>
        /// Shows an error with its title and message and one OK button; ends when it is answered.
        /// </summary>
        public static Task ShowErrorDialog(this IDialogService dialogService, string title, string message) =>
            dialogService.ShowDialog(DialogBuilder.Builder
                .AddTitle(title)
                .AddMessage(message)
                .AddFirstButton(LocalizationProviderLocator.LocalizationProvider["Ok"])
                .Create());
    }
}
