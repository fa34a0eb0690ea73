using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// The deep link service resolved at start (StartGlobalObservers); no deep link reaches it yet.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class DeepLinkService : IDeepLinkService
    {
    }
}
