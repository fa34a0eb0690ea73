using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Common.Interfaces
{
    /// <summary>
    /// The manual order ticket resolved at start; nothing binds to it yet.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class ManualOrderTicketViewModel : IManualOrderTicketViewModel
    {
    }
}
