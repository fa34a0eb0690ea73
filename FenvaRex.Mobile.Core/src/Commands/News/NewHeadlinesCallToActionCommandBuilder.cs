/*
 * Handles the call to action that shows new headlines are available. It hides the call to action
 * and asks the list to scroll to its top through the data context's interaction. Nothing is
 * awaited, so it completes synchronously.
 */
using FenvaRex.Mobile.Core.Actions.News.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.News.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Commands.News
{
    public class NewHeadlinesCallToActionCommandBuilder : AsyncGuardedDataContextCommandBuilder<INewsPO>,
        INewHeadlinesCallToActionCommandBuilder
    {
        /// <summary>
        /// Overridden to false; the action below sets a flag and raises an interaction without
        /// awaiting anything.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        /// <summary>
        /// Takes the list up to the new headlines and hides the call to action.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // The flag is cleared before the scroll is raised, so the call to action is already
            // hidden when the interaction fires.
            DataContext.IsCallToActionVisible = false;
            // The null-conditional call skips the scroll when no interaction is set; true is
            // passed as the interaction's argument.
            DataContext.ScrollToTopInteraction?.Raise(true);
            return Task.CompletedTask;
        }
    }
}
