/*
 * Logs MvvmCross navigation events. Subscribe attaches four handlers to the navigation service's
 * presentation-change, navigate and close events, and each handler passes its event type and view
 * model to one formatter. The formatter takes a host and a path from the view model and writes a
 * trace named after the event's description, with the path or host in parentheses. Unsubscribe
 * detaches the same four handlers; the watcher keeps no state beyond the navigation service it was
 * given.
 */
using FenvaRex.Shared.NetStandardLibs.Miscellaneous.Extensions;
using FenvaRex.Shared.Logger.Extensions;
using System;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross.Navigation;
using MvvmCross.Navigation.EventArguments;
using MvvmCross.ViewModels;
using NLog;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.Shared.Abstractions.Services;
namespace FenvaRex.Mobile.Core.Services
{
    [SingleInstanceIoCRegistration(false)]
    public class NavigationEventsWatcher : INavigationEventsWatcher
    {
        #region Private Fields

        private readonly IMvxNavigationService _navigationService;

        #endregion

        #region Constructor

        public NavigationEventsWatcher(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Calling this twice attaches each handler twice and logs every event twice; Unsubscribe
        /// removes one attachment per call.
        /// </summary>
        public void Subscribe()
        {
            _navigationService.AfterChangePresentation += NavigationServiceOnAfterChangePresentation;
            _navigationService.BeforeNavigate += NavigationServiceOnBeforeNavigate;
            _navigationService.AfterNavigate += NavigationServiceOnAfterNavigate;
            _navigationService.BeforeClose += NavigationServiceOnBeforeClose;
        }
        
        public void Unsubscribe()
        {
            _navigationService.AfterChangePresentation -= NavigationServiceOnAfterChangePresentation;
            _navigationService.BeforeNavigate -= NavigationServiceOnBeforeNavigate;
            _navigationService.AfterNavigate -= NavigationServiceOnAfterNavigate;
            _navigationService.BeforeClose -= NavigationServiceOnBeforeClose;
        }

        #endregion
        
        #region Private Methods
        
        /// <summary>
        /// Each handler ignores the sender and forwards only its fixed event type and e.ViewModel,
        /// so all four events share one logging format.
        /// </summary>
        private void NavigationServiceOnAfterChangePresentation(object sender, ChangePresentationEventArgs e)
        {
            UpdateLogs(NavigationEventType.AfterChangePresentation, e.ViewModel);
        }

        private void NavigationServiceOnBeforeNavigate(object sender, IMvxNavigateEventArgs e)
        {
            UpdateLogs(NavigationEventType.BeforeNavigate, e.ViewModel);
        }

        private void NavigationServiceOnAfterNavigate(object sender, IMvxNavigateEventArgs e)
        {
            UpdateLogs(NavigationEventType.AfterNavigate, e.ViewModel);
        }

        private void NavigationServiceOnBeforeClose(object sender, IMvxNavigateEventArgs e)
        {
            UpdateLogs(NavigationEventType.BeforeClose, e.ViewModel);
        }

        /// <summary>
        /// Logs the path when there is one, otherwise the host lower-cased with spaces replaced by
        /// underscores, for example "Trade Ticket" becomes "trade_ticket"; when both are empty
        /// nothing is logged.
        /// </summary>
        private void UpdateLogs(NavigationEventType navigationEventType, IMvxViewModel viewModel = null)
        {
            // Only host and path are used; the other two parts of the tuple are discarded.
            var (host, path, _, _) = viewModel.GetNavigationDataByRegex();
            // The enum's description becomes the action name, so the logged action has the form
            // "description(detail)".
            var navEventName = navigationEventType.GetDescription();
            
            if (!string.IsNullOrEmpty(path))
            {
                // The path takes priority over the host: for an event described as D with path
                // "orders", the logged action is "D(orders)", whatever the host is.
                var actionName = $"{navEventName}({path})";
                global::FenvaRex.Shared.Logger.Logger.NavigationLogger.TraceInsightWithParams(actionName, false);
            }
            else
            {
                if (!string.IsNullOrEmpty(host))
                {
                    // Spaces are replaced before lower-casing, and the trace is written with the
                    // same false flag as the path branch.
                    var estimatedDetail = host.ReplaceSpaceWithUnderscore().ToLowerInvariant();
                    var actionName = $"{navEventName}({estimatedDetail})";
                    global::FenvaRex.Shared.Logger.Logger.NavigationLogger.TraceInsightWithParams(actionName, false);
                }
            }
        }
        
        #endregion
    }
}
