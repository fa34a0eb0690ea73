/*
 * Command builder whose command calls ConfirmAsync on the attached full-screen dialog view model,
 * within the base class's guarded execution.
 */
using FenvaRex.Mobile.Core.Commands.Dialogs.FullScreenDialog.Interfaces;
using System.Threading.Tasks;
using System.Threading;
using FenvaRex.Mobile.Core.ViewModels.Dialogs.Interfaces;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Commands.Base;

namespace FenvaRex.Mobile.Core.Commands.Dialogs.FullScreenDialog
{
    public class ConfirmCommandBuilder : AsyncGuardedDataContextCommandBuilder<IFullScreenDialogViewModel>, IConfirmCommandBuilder
    {
        /// <summary>
        /// A getter-only auto-property that is never assigned, so it returns false and no busy
        /// messages are sent.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfirmCommandBuilder()
        {

        }


        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken)
        {
            // Throws NullReferenceException if no data context has been attached yet.
            await DataContext.ConfirmAsync();
        }
    }
}
