using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Events.NavigationEvents.Interfaces
{
    /// <summary>
    /// The after-authentication actions' aggregator resolved at start; nothing adds to it yet.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class AfterAuthenticateActionsAggregator : IAfterAuthenticateActionsAggregator
    {
    }
}
