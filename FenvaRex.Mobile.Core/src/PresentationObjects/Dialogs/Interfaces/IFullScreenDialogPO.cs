/*
 * Presentation object for a full-screen dialog, holding five strings and two IGuardedAction
 * actions. The strings are the title, the subheading, the text and the two button labels. It
 * extends IPOBase, so it also carries an automation id, a localization provider, property-change
 * notification, and AttachEvents and DetachEvents. Every member declared here is get-only and
 * marked RequiredIfInvokedInWorkerThread.
 */
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.Dialogs.Interfaces
{
    public interface IFullScreenDialogPO : IPOBase
    {
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        string Title { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        string Subheading { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        string Text { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        string ConfirmButtonText { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        string CancelButtonText { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// ConfirmAction and CancelAction pair with the ConfirmButtonText and CancelButtonText
        /// labels above.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        IGuardedAction ConfirmAction { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        IGuardedAction CancelAction { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
