/*
 * A navigation parameter carrying the IFullScreenDialogPO that supplies a full-screen dialog's
 * texts and its confirm and cancel actions. Its getter is marked RequiredIfInvokedInWorkerThread,
 * like that object's members.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Dialogs.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface IFullScreenDialogParams
    {
        /// <summary>
        /// Gets FullScreenDialog data structure <see cref="IFullScreenDialogPO"/>.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        IFullScreenDialogPO FullScreenDialogPO { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
