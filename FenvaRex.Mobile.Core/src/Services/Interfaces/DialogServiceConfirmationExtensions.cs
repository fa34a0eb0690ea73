using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public static class DialogServiceConfirmationExtensions
    {
        /// <summary>
        /// Asks with a cancel and a confirm button: Result is true for the confirm button, false for the cancel one; null when the
        /// dialog closes without either.
        /// </summary>
        public static async Task<ConfirmationDialogResult> RunConfirmationDialogAsync(this IDialogService dialogService, string title,
            string message, string cancelText, string confirmText)
        {
            var result = await dialogService.ShowDialog(DialogBuilder.Builder
                .AddTitle(title)
                .AddMessage(message)
                .AddFirstButton(cancelText)
                .AddSecondButton(confirmText)
                .Create());

            return result?.Option switch
            {
                DialogOption.First => new ConfirmationDialogResult(false),
                DialogOption.Second => new ConfirmationDialogResult(true),
                _ => null
            };
        }
    }

    /// <summary>
    /// The button a confirmation dialog was closed with: true for the confirm one.
    /// </summary>
    public record ConfirmationDialogResult(bool Result);
}
