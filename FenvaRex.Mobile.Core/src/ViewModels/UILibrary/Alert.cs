/*
 * Create builds a dialog through the shared DialogBuilder, and ShowAlert, an extension on the
 * dialog service, displays a dialog that Create returned.
 */
using System.Globalization;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.UILibrary
{
    /// <summary>
    /// The library pages' alerts: a title over a number.
    /// </summary>
    public static class Alert
    {
        /// <summary>
        /// The number is written with the invariant culture, so -5 reads "-5" whatever the device's
        /// locale.
        /// </summary>
        public static IDialog Create(string title, int integerValue) =>
            DialogBuilder.Builder
                .AddTitle(title)
                .AddMessage(integerValue.ToString(CultureInfo.InvariantCulture))
                .Create();

        /// <summary>
        /// Completes when the service's ShowDialog task completes.
        /// </summary>
        public static async Task ShowAlert(this IDialogService dialogService, IDialog alert) =>
            await dialogService.ShowDialog(alert);
    }
}
