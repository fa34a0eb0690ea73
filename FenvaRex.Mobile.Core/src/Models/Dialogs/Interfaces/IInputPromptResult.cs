/*
 * Pairs a prompt's Result of type T with an IsSuccessful flag, so callers can check success before
 * using the value. ITextInputPromptResult fixes T to string.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Models.Dialogs.Interfaces
{
    public interface IInputPromptResult<T>
    {
        [UiMethod(UiThreadUsage.NotApplicable)]
        T Result { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [UiMethod(UiThreadUsage.NotApplicable)]
        bool IsSuccessful { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
