/*
 * Resets locale-dependent formatting state when a broadcast arrives. It clears the currency symbol
 * service and refreshes the number format repository. The intent is not inspected, so whichever
 * filter the receiver is registered with decides when this runs.
 */
using Android.Content;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;

namespace FenvaRex.Mobile.Droid.BroadcastReceivers
{
    public class LocaleChangeBroadcastReceiver : BroadcastReceiver
    {
        private readonly ICurrencySymbolService _currencySymbolService;
        private readonly INumberFormatInfoRepository _numberFormatInfoRepository;

        public LocaleChangeBroadcastReceiver(
            ICurrencySymbolService currencySymbolService,
            INumberFormatInfoRepository numberFormatInfoRepository)
        {
            _currencySymbolService = currencySymbolService;
            _numberFormatInfoRepository = numberFormatInfoRepository;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            _currencySymbolService.Clear();

            _numberFormatInfoRepository.Refresh();
        }
    }
}
