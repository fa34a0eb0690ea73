/*
 * Provides the currency symbol service, registered as a single instance. Its only added behavior
 * is passing false to the base constructor.
 */
using FenvaRex.Domain.Services;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.iOS.Services.UI
{
    [SingleInstanceIoCRegistration(false)]
    public class iOSCurrencySymbolService : CurrencySymbolServiceBase
    {
        public iOSCurrencySymbolService() : base(false)
        {
        }
    }
}
