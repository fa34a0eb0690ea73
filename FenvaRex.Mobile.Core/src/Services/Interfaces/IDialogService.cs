using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// ShowDialog resolves with the user's result; ShowActionSheet resolves with the option picked.
    /// </summary>
    public interface IDialogService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IDialogResult> ShowDialog(IDialog dialog);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IActionSheetOption> ShowActionSheet(IActionSheet actionSheet);

        /// <summary>
        /// Asks for a line of text; resolves with the text and whether it was confirmed.
        /// </summary>
        Task<IPromptResult> ShowPrompt(IPrompt prompt);
    
        /// <summary>
        /// Shows a short message that goes away by itself.
        /// </summary>
        void ShowToast(string message);
    }
}
