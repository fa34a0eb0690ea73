/*
 * Read-only badge state: whether it is visible, whether it has content, and the content string.
 * HasContent is declared apart from Content, so the interface does not tie it to Content being
 * non-empty.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.UILibrary.Interfaces
{
    public interface IBadgePO
    {
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        bool IsVisible { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        bool HasContent { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        string Content { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
