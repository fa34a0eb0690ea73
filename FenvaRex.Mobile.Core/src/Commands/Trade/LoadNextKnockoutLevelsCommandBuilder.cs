/*
 * Fetches the next batch of knockout level presentation objects from an injected action and
 * appends them to the KnockoutLevels collection of the attached knockout levels view model. Each
 * run adds to the levels already present rather than replacing them.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Services;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FluentValidation;

namespace FenvaRex.Mobile.Core.Commands.Trade
{
    public class LoadNextKnockoutLevelsCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<IKnockoutLevelsViewModel>,
            ILoadNextKnockoutLevelsCommandBuilder
    {
        #region Fields

        /// <summary>
        /// Supplies the next batch; the command's cancellation token is passed straight through.
        /// </summary>
        private readonly ILoadNextKnockoutLevelsAction _loadNextKnockoutLevelsAction;

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoadNextKnockoutLevelsCommandBuilder(ILoadNextKnockoutLevelsAction loadNextKnockoutLevelsAction)
        {
            _loadNextKnockoutLevelsAction = loadNextKnockoutLevelsAction;
        }

        #endregion

        #region ICommandBuilder implementation

        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            IEnumerable<IKnockoutLevelPO> knockoutLevelPOs =
                await _loadNextKnockoutLevelsAction.ExecuteAsync(cancellationToken);

            // Appends only after the await, so a cancelled or failed fetch leaves the list as it
            // was; an empty batch adds nothing.
            DataContext.KnockoutLevels.AddRange(knockoutLevelPOs);
        }

        #endregion

        #region CommandBuilder implementation

        /// <summary>
        /// Only forwards to the base, so the action source is handled exactly as the base builder
        /// handles it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            base.OnActionSourceAttached(actionSource);
        }

        #endregion
    }
}
