/*
 * Base for set-up prompt screens that send a yes/no answer back to whoever opened them. The opener
 * passes a TaskCompletionSource<bool> as the navigation parameter, and Prepare stores it. The
 * screen then completes it: Enable gives true and Skip for now gives false, and either one closes
 * the screen. ViewResume also completes it with true when the screen resumes after its first
 * appearance. Subclasses supply the icon and the texts.
 */
using FenvaRex.Mobile.Core.Commands.SetUp.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces;
using MvvmCross.Commands;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.ViewModels.LogIn.Abstractions
{
    public abstract class SetUpViewModel : ViewModelBase<TaskCompletionSource<bool>>, ISetUpViewModel
    {
        /// <summary>
        /// This stays false until the first ViewResume, so the first appearance completes nothing.
        /// </summary>
        private bool _appearedBefore;
        private TaskCompletionSource<bool> _viewModelAppearedTaskSource;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected SetUpViewModel(IEnableCommandBuilder enableCommandBuilder, ISkipForNowCommandBuilder skipForNowCommandBuilder)
        {
            // Answered runs after the built command's own work. It reports true here, and the skip
            // command below reports false.
            EnableCommand = enableCommandBuilder.EnqueueAfterCommandExecuted(() => Answered(true)).BuildCommand();
            SkipForNowCommand = skipForNowCommandBuilder.EnqueueAfterCommandExecuted(() => Answered(false)).BuildCommand();
        }

        /// <summary>
        /// Not kept under the next screen (the heads keep the step off the back stack): answered, it closes.
        /// </summary>
        private void Answered(bool enabled)
        {
            // This needs Prepare to have stored the source already. The opener's awaited task gets
            // the answer before Close is requested.
            _viewModelAppearedTaskSource.SetResult(enabled);
            NavigationService.Close(this);
        }

        public abstract string IconPath { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public abstract string Headline { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public abstract string Subheadline { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public abstract string EnableButtonText { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public IMvxAsyncCommand EnableCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public IMvxAsyncCommand SkipForNowCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        /// <summary>
        /// The property is virtual with a shared default text, which PlatformTooltipsSetUpViewModel
        /// keeps.
        /// </summary>
        public virtual string SkipForNowButtonText { [MethodImpl(MethodImplOptions.NoInlining)] get => AppResources.SetUpViewModelSkipForNow; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Prepare(TaskCompletionSource<bool> parameter)
        {
            _viewModelAppearedTaskSource = parameter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewResume()
        {
            if(_appearedBefore)
            {
                // TrySetResult leaves a task that already has a result untouched. Resuming after
                // an answer therefore changes nothing.
                _viewModelAppearedTaskSource.TrySetResult(true);
            }

            _appearedBefore = true;
        }
    }
}
