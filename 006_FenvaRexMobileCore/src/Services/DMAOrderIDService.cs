using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Utilities;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services
{
    [SingleInstanceIoCRegistration]
    public class DMAOrderIDService : IDMAOrdersIDService
    {
        /// <summary>
        /// Millisecond-resolution timestamp, e.g. 2024-03-05 14:07:09.123 becomes
        /// 20240305140709123.
        /// </summary>
        public const string DateFormat = "yyyyMMddHHmmssfff";

        private readonly IDeviceIdService _deviceIdService;

        public DMAOrderIDService(IDeviceIdService deviceIdService)
        {
            _deviceIdService = deviceIdService;
        }
    }
}
