/*
 * Specialises the core SpotlightBuilder for Android by holding an ISpotlightContainerProvider and,
 * when the base asks for an orchestrator, creating an Android SpotlightOrchestrator from the
 * builder's collected Targets, Duration and SpotlightScreens plus that provider.
 */
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Mobile.Core.Spotlight.Builders.SpotlightBuilders;
using FenvaRex.Mobile.Core.Spotlight.Orchestrators.Abstractions;
using FenvaRex.Mobile.Droid.Interfaces;
using SOLRIRO.FenvaRex.Common.Extensions.CiExceptionExtensions;
using SOLRIRO.Spotlight.Services;

namespace FenvaRex.Mobile.Droid.Spotlight
{
    public class PlatformSpotlightBuilder : SpotlightBuilder
    {
        private readonly ISpotlightContainerProvider _spotlightContainerProvider;

        public PlatformSpotlightBuilder(ISpotlightContainerProvider spotlightContainerProvider, ITimerWrapperFactory timerWrapperFactory, ISpotlightInteractor spotlightInteractor) : base(timerWrapperFactory, spotlightInteractor)
        {
            _spotlightContainerProvider = spotlightContainerProvider.NotNull(nameof(spotlightContainerProvider));
        }

        protected override SpotlightOrchestratorBase CreateSpotlightOrchestrator()
        {
            // Each call yields a new orchestrator, and the timer factory and interactor given to
            // the base constructor are handed on unchanged.
            return new SpotlightOrchestrator(Targets, Duration, _spotlightContainerProvider, SpotlightScreens, TimerWrapperFactory, SpotlightInteractor);
        }
    }
}
