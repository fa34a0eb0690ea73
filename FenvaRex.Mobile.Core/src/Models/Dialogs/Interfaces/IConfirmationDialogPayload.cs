/*
 * Carries the read-only Title and Message strings of a confirmation dialog. It holds no buttons or
 * actions of its own.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Models.Dialogs.Interfaces
{
    public interface IConfirmationDialogPayload
    {
        [UiMethod(UiThreadUsage.NotApplicable)]
        string Title { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [UiMethod(UiThreadUsage.NotApplicable)]
        string Message { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
