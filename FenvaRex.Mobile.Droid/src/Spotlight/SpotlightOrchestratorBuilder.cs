/*
 * Builds an Android SpotlightOrchestrator for a screen's views, or returns null when it should not
 * run. Every overload ends in the last one, where the gates run in order: a spotlight already in
 * progress, no non-null views, the screen already shown, then canStart. The shorter overloads take
 * the container provider from Platform.CurrentActivity, which becomes null when that activity is
 * not an ISpotlightContainerProvider.
 */
using System;
using System.Linq;
using Android.Views;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Mobile.Core.Enums.Spotlight;
using FenvaRex.Mobile.Core.Extensions.EnumExtensions.SpotlightScreenExtensions;
using FenvaRex.Mobile.Core.Spotlight.Orchestrators.Abstractions;
using FenvaRex.Mobile.Droid.Extensions.SpotlightBuilderExtensions;
using FenvaRex.Mobile.Droid.Interfaces;
using Microsoft.Maui.ApplicationModel;
using SOLRIRO.FenvaRex.Common.Extensions.CiExceptionExtensions;
using SOLRIRO.Spotlight.Services;

namespace FenvaRex.Mobile.Droid.Spotlight
{
    public class SpotlightOrchestratorBuilder
    {
        private readonly ITimerWrapperFactory _timerWrapperFactory;
        private readonly ISpotlightInteractor _spotlightInteractor;

        public SpotlightOrchestratorBuilder(ITimerWrapperFactory timerWrapperFactory, ISpotlightInteractor spotlightInteractor)
        {
            _timerWrapperFactory = timerWrapperFactory.NotNull(nameof(timerWrapperFactory));
            _spotlightInteractor = spotlightInteractor.NotNull(nameof(spotlightInteractor));
        }

        public SpotlightOrchestratorBase? Build(SpotlightScreen spotlightScreen,SpotlightScreen[] spotlightScreensToMarkAsShown, Func<bool> canStart, params View[] views)
        {
            return Build(Platform.CurrentActivity as ISpotlightContainerProvider, spotlightScreen, spotlightScreensToMarkAsShown, canStart, views);
        }

        public SpotlightOrchestrator? Build(SpotlightScreen spotlightScreen, Func<bool> canStart, params View[] views)
        {
            return Build(Platform.CurrentActivity as ISpotlightContainerProvider, spotlightScreen, canStart, views);
        }

        public SpotlightOrchestrator? Build(ISpotlightContainerProvider spotlightContainerProvider, SpotlightScreen spotlightScreen, Func<bool> canStart, params View[] views)
        {
            return Build(spotlightContainerProvider, spotlightScreen, null, canStart, views);
        }

        public SpotlightOrchestrator? Build(ISpotlightContainerProvider spotlightContainerProvider, SpotlightScreen spotlightScreen, SpotlightScreen[] spotlightScreensToMarkAsShown, Func<bool> canStart, params View[] views)
        {
            // InProgress is read on the base type, so one running spotlight blocks every build.
            if (SpotlightOrchestratorBase.InProgress)
                return null;

            // Null views are dropped first; e.g. [null, button] becomes [button], while a null
            // array stays null and, like an empty one, fails the Any check.
            views = views?.Where(x => x != null).ToArray();
            if (views?.Any() != true) return null;

            if (_spotlightInteractor.HasBeenShown(spotlightScreen)) return null;
            var builder = new PlatformSpotlightBuilder(spotlightContainerProvider, _timerWrapperFactory, _spotlightInteractor);
            builder.AddTargets(views);

            // The main screen is joined with the extra screens to mark, and each resulting screen
            // is added to the builder.
            var screens = spotlightScreen.JoinWith(spotlightScreensToMarkAsShown).ToList();
            screens.ForEach(x => builder.AddSpotlightScreen(x));

            // canStart is checked last, after the builder is prepared; a null delegate gives null
            // == false, which is false, so it counts as allowed.
            if (canStart?.Invoke() == false) return null;

            // The as cast yields null if the built orchestrator is not the Android
            // SpotlightOrchestrator.
            return builder.Build() as SpotlightOrchestrator;
        }
    }
}
