using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public static class DialogServiceActionSheetExtensions
    {
        /// <summary>
        /// A sheet of one option and a cancel button; the option picked, or none when cancelled.
        /// </summary>
        public static Task<IActionSheetOption> ShowActionSheet(this IDialogService dialogService, ActionSheetOption option, CancellationToken cancellationToken) =>
            dialogService.ShowActionSheet(ActionSheetBuilder.Builder.ShowCancelButton(true).AddOption(new[] { option }).Create()).WaitAsync(cancellationToken);
    }
}
