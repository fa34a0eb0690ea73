/*
 * Hides the news screen's open article by clearing the visibility flag on the data context's
 * article object. No I/O is done, so the action returns a completed task.
 */
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Actions.News.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.News.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Commands.News
{
    public class CloseArticleCommandBuilder : AsyncGuardedDataContextCommandBuilder<INewsPO>, ICloseArticleCommandBuilder
    {
        /// <summary>
        /// Overridden to false; the action only sets one property and finishes at once.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        /// <summary>
        /// Hides the article the news list is showing.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // Only the visibility flag changes. The article's headline and story stay on the
            // object until an article is opened again.
            DataContext.ArticlePO.IsVisible = false;
            return Task.CompletedTask;
        }
    }
}
