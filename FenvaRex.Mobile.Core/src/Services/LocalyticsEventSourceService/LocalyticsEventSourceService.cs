/*
 * Works out which screen led to an analytics event by matching the navigation history against a
 * table of candidate routes kept per event name. GetEventSource checks the event name and then
 * runs RecordLocalyticsEvent, which stores its result in EventSource for the caller to read back.
 * Matching walks the history entry by entry, comparing each entry with the step at the same index
 * of each route. A fatal message is logged when not even the first history entry fits any route.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Routes;
using NLog;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services.LocalyticsEventSourceService
{
  [SingleInstanceIoCRegistration]
  public partial class LocalyticsEventSourceService : ILocalyticsEventSourceService
  {
    private readonly IHistoryService _historyService;

    private static readonly Logger AnotarLogger = IrisLogManager.GetCurrentClassLogger();

    public LocalyticsEventSourceService(IHistoryService historyService)
    {
      _historyService = historyService;
    }

    /// <summary>
    /// The source found by the last RecordLocalyticsEvent call; Unknown before any.
    /// </summary>
    public string EventSource { get; private set; } = EventSourceEnum.Unknown;

    /// <summary>
    /// Matches the navigation history against the event's routes and returns the source found.
    /// An event name without routes gives Unknown.
    /// </summary>
    public string GetEventSource(string eventName)
    {
      // Returns Unknown without touching EventSource, so a rejected name leaves the previous
      // result in place.
      if (eventName == null || !LocalyticsEventSourceRoutes.Routes.ContainsKey(eventName))
      {
        return EventSourceEnum.Unknown;
      }

      RecordLocalyticsEvent(eventName);
      return EventSource;
    }

    /// <summary>
    /// The result is the source of the first route whose step 0 matches history[0]; later entries
    /// only decide when the loop stops. Example: with history [A, B] and routes X = [A, C] then Y =
    /// [A, B], step 0 picks X, step 1 finds Y instead, the loop breaks, and EventSource becomes X's
    /// source. Unlike GetEventSource, this method does not check that the name is in the route
    /// table.
    /// </summary>
    public void RecordLocalyticsEvent(string eventName)
    {
      RouteInfo contextRoute = null;
      var history = _historyService.ReadHistory();

      for (var i = 0; i < history.Length; i++)
      {
        var historyEntry = history[i];
        // Copied into a local so the lambda captures this iteration's index rather than the shared
        // loop variable.
        var stepNumber = i;

        // Find returns the first route, in table order, whose step at this index has the same view
        // model name and either no action or the same action. Routes shorter than the index are
        // skipped by the length check.
        var currentRoute = LocalyticsEventSourceRoutes.Routes[eventName].Find(routeInfo =>
          stepNumber < routeInfo.Route.Length &&
          routeInfo.Route[stepNumber].Source.Equals(historyEntry.ViewModelName) &&
          (routeInfo.Route[stepNumber].Action == null
           || routeInfo.Route[stepNumber].Action == historyEntry.ActionName)
        );

        if (contextRoute == null)
        {
          contextRoute = currentRoute;
        }

        // Stops at the first entry that no route matches, or that a different route matches first.
        if (currentRoute != contextRoute || currentRoute == null)
        {
          // if no routes found, a wrong localytics tagging may have occurred 
          if (i == 0 && contextRoute == null)
          {
            var possibleRoutes = LocalyticsEventSourceRoutes.Routes[eventName];
            LogError(eventName, possibleRoutes);
          }

          break;
        }

        contextRoute = currentRoute;
      }

      // An empty history, or no match at step 0, leaves contextRoute null and gives Unknown.
      EventSource = contextRoute?.Source ?? EventSourceEnum.Unknown;
    }

    private void LogError(string eventName, List<RouteInfo> possibleRoutes)
    {
      // Nothing is logged when any candidate route has Unknown as its source.
      if (!possibleRoutes.Exists(info => info.Source == EventSourceEnum.Unknown))
      {
        const string message = "Event Source could not be detected.\r\n\r\n";
        var possibleRoutesString =
          string.Join(separator: "\r\n",
            values: possibleRoutes.Select(info =>
              $"- {info.Route.Select(step => step.Source).Join(" -> ")}"
            )
          );

        AnotarLogger.Fatal(
          $"{message}Localytics Event Name: {eventName}\r\n\r\n" +
          $"Expected routes from this event:\r\n{possibleRoutesString}"
        );
      }
    }
  }
}
