using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.News.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Commands.News
{
    /// <summary>
    /// Reacts to scrolling of the news list with a boolean argument, with the long-operation notice
    /// turned off.
    /// </summary>
    public class ScrolledCommandBuilder : AsyncGuardedDataContextCommandBuilder<INewsPO, bool>, IScrolledCommandBuilder
    {
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        /// <summary>
        /// The list sends true once it is scrolled away from its top, and false back at the top.
        /// </summary>
        protected override Task ExecuteCommandAction(bool parameter, CancellationToken cancellationToken = default)
        {
            DataContext.IsAtTheTop = !parameter;
            return Task.CompletedTask;
        }
    }
}
