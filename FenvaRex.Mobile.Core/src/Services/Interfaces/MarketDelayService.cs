using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// The market delay service resolved at start; nothing asks it anything yet.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class MarketDelayService : IMarketDelayService
    {
    }
}
