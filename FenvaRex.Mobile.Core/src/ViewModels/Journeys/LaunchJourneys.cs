using System;

namespace FenvaRex.Mobile.Core.ViewModels.Journeys
{
    /// <summary>
    /// The journeys the app can be launched into, each at its own location.
    /// </summary>
    public enum LaunchJourneys
    {
        TradeTicket
    }

    public static class LaunchJourneysExtensions
    {
        public static Uri GetLocation(this LaunchJourneys journey) => new Uri($"fenvarex://journey/{journey}");
    }
}
