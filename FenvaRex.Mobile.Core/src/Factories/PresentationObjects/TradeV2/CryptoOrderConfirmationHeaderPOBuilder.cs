/*
 * Declares and implements the builder of a crypto order confirmation's header. It reads the order
 * id, last change time and trading account from the confirmation response, and the 12-hour clock
 * setting from the device service.
 */
using System.Globalization;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2
{
    public interface ICryptoOrderConfirmationHeaderPOBuilder
    {
        Task<ICryptoOrderConfirmationHeaderPO> BuildByParent(ICryptoOrderConfirmationResponse parent);
    }

    /// <summary>
    /// The confirmed crypto order's id, its time in the device's clock format and the account it went to.
    /// </summary>
    public class CryptoOrderConfirmationHeaderPOBuilder : ICryptoOrderConfirmationHeaderPOBuilder
    {
        private readonly IDeviceInfoService _deviceInfoService;

        public CryptoOrderConfirmationHeaderPOBuilder(IDeviceInfoService deviceInfoService)
        {
            _deviceInfoService = deviceInfoService;
        }

        /// <summary>
        /// Nothing is awaited: the header is built synchronously and returned as a completed task.
        /// The order id is formatted with the invariant culture, so the device's locale does not
        /// change its text.
        /// </summary>
        public Task<ICryptoOrderConfirmationHeaderPO> BuildByParent(ICryptoOrderConfirmationResponse parent) =>
            Task.FromResult<ICryptoOrderConfirmationHeaderPO>(new CryptoOrderConfirmationHeaderPO(parent.OrderId.ToString(CultureInfo.InvariantCulture),
                parent.LastChangedDateTimeUtc, parent.CurrentTradingAccountCode, _deviceInfoService.Is12HourFormatEnabled));
    }
}
