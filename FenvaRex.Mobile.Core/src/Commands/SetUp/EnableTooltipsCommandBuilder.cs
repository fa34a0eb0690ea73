/*
 * Enabling set-up step for tooltips: its Execute calls UnhideAll on the spotlight interactor,
 * after which the shared base moves the set-up on to its next step.
 */
using FenvaRex.Mobile.Core.Commands.SetUp.Abstractions;
using FenvaRex.Mobile.Core.Commands.SetUp.Interfaces;
using SOLRIRO.Spotlight.Services;

namespace FenvaRex.Mobile.Core.Commands.SetUp
{
    public class EnableTooltipsCommandBuilder : EnableCommandBuilder, IEnableTooltipsCommandBuilder
    {
        private readonly ISpotlightInteractor _spotlightInteractor;

        public EnableTooltipsCommandBuilder(ISpotlightInteractor spotlightInteractor)
        {
            _spotlightInteractor = spotlightInteractor;
        }

        /// <summary>
        /// Shows the tooltips again (they may have been skipped before).
        /// </summary>
        protected override Task Execute()
        {
            _spotlightInteractor.UnhideAll();
            // The work is synchronous, so a completed task lets the base go on to the
            // orchestrator's Next straight away.
            return Task.CompletedTask;
        }
    }
}
