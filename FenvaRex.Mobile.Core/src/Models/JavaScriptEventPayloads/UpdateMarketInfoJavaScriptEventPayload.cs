/*
 * Holds an optional price tolerance that can be set but not read back.
 */
namespace FenvaRex.Mobile.Core.Models.JavaScriptEventPayloads
{
    public class UpdateMarketInfoJavaScriptEventPayload
    {
        private decimal? _priceTolerance;

        public decimal? PriceTolerance
        {
            set => _priceTolerance = value;
        }
    }
}
