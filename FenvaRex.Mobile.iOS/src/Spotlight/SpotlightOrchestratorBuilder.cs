/*
 * Keeps the timer-wrapper factory and spotlight interactor passed to its constructor in read-only
 * fields. TradeTicketV2SpotlightHelper builds it through the MvvmCross IoC container, which
 * supplies both arguments.
 */
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Mobile.Core.CustomActions.Interface;
using FenvaRex.Mobile.Core.CustomActions.Interfaces;
using FenvaRex.Mobile.Core.Enums.Spotlight;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight;
using FenvaRex.Mobile.Core.Spotlight.Targets.Interfaces;
using FenvaRex.Mobile.iOS.PlatformUtils;
using CoreGraphics;
using MvvmCross;
using UIKit;
using SOLRIRO.Spotlight.Helpers;
using SOLRIRO.Spotlight.Models;
using SOLRIRO.Spotlight.Services;
using SOLRIRO.Spotlight.ViewModels;

namespace FenvaRex.Mobile.iOS.Spotlight
{
    public class SpotlightOrchestratorBuilder
    {
        #region Backing Fields

        private readonly ITimerWrapperFactory _timerWrapperFactory;
        private readonly ISpotlightInteractor _spotlightInteractor;

        #endregion

        /// <summary>
        /// Stores both arguments as given. There is no null check, and nothing starts here.
        /// </summary>
        public SpotlightOrchestratorBuilder(
            ITimerWrapperFactory timerWrapperFactory,
            ISpotlightInteractor spotlightInteractor)
        {
            _timerWrapperFactory = timerWrapperFactory;
            _spotlightInteractor = spotlightInteractor;
        }
    }
}
