using SOLRIRO.FenvaRex.Common;

namespace SOLRIRO.ModularisationBucket.Infrastructure
{
    /// <summary>
    /// The modules' event aggregator resolved at start; no module publishes through it yet.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class EventAggregator : IEventAggregator
    {
    }
}
