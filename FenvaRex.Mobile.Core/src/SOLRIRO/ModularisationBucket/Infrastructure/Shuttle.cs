using SOLRIRO.FenvaRex.Common;

namespace SOLRIRO.ModularisationBucket.Infrastructure
{
    /// <summary>
    /// The modules' shuttle resolved at start; no module sends through it yet.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class Shuttle : IShuttle
    {
    }
}
