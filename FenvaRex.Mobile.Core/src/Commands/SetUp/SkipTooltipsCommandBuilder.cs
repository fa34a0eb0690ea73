/*
 * Skip-for-now set-up step for tooltips and the counterpart of the enabling step: Execute calls
 * HideAll on the spotlight interactor, then the shared base advances the set-up.
 */
using FenvaRex.Mobile.Core.Commands.SetUp.Abstractions;
using FenvaRex.Mobile.Core.Commands.SetUp.Interfaces;
using SOLRIRO.Spotlight.Services;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.SetUp
{
    public class SkipTooltipsCommandBuilder : SkipForNowCommandBuilder, ISkipTooltipsCommandBuilder
    {
        private readonly ISpotlightInteractor _spotlightInteractor;

        public SkipTooltipsCommandBuilder(ISpotlightInteractor spotlightInteractor)
        {
            _spotlightInteractor = spotlightInteractor;
        }

        /// <summary>
        /// Hides the tooltips.
        /// </summary>
        protected override Task Execute()
        {
            _spotlightInteractor.HideAll();
            // HideAll is called synchronously, so a completed task is returned and the base then
            // calls the orchestrator's Next.
            return Task.CompletedTask;
        }
    }
}
