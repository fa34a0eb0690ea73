/*
 * Adds to the string result a CloseOrigin that tells whether the prompt closed by Submit or by
 * CancelOrDismiss.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Models.Dialogs.Interfaces
{
    public interface ITextInputPromptResult : IInputPromptResult<string>
    {
        [UiMethod(UiThreadUsage.NotApplicable)]
        TextInputPrompt.TextInputCloseOrigin CloseOrigin { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
