using System;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Commands.Trade.Interfaces
{
    public static class LoadNextKnockoutLevelsCommandBuilderExtensions
    {
        /// <summary>
        /// Runs the given update of the view after every load of more levels.
        /// </summary>
        public static ILoadNextKnockoutLevelsCommandBuilder WithUpdateViewAction(this ILoadNextKnockoutLevelsCommandBuilder builder, Action updateView)
        {
            builder.PersistentEnqueueAfterCommandExecuted(updateView);
            return builder;
        }

        /// <summary>
        /// The levels screen whose list the levels action fills becomes the list the command loads more levels into.
        /// </summary>
        public static ILoadNextKnockoutLevelsCommandBuilder WithLoadMoreItemsObservableGetter(this ILoadNextKnockoutLevelsCommandBuilder builder,
            Func<IObservable<IKnockoutLevelsListHolder>> loadMoreItemsObservableGetter)
        {
            loadMoreItemsObservableGetter().Subscribe(holder =>
            {
                if (holder is IKnockoutLevelsViewModel levelsViewModel)
                {
                    builder.AttachDataContext(levelsViewModel);
                }
            });
            return builder;
        }

        public static IMvxAsyncCommand GetCommand(this ILoadNextKnockoutLevelsCommandBuilder builder) => builder.BuildCommand();
    }
}
