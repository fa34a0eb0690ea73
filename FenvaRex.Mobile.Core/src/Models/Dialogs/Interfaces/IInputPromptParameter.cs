/*
 * Holds the read-only Title and ButtonTitle strings of an input prompt. ITextInputPromptParameter
 * extends it with the settings specific to text input.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Models.Dialogs.Interfaces
{
    public interface IInputPromptParameter
    {
        [UiMethod(UiThreadUsage.NotApplicable)]
        string Title { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [UiMethod(UiThreadUsage.NotApplicable)]
        string ButtonTitle { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
