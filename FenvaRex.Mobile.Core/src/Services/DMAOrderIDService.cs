using System;
using System.Globalization;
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
    
        private readonly object _sync = new object();
        private DateTime _lastStamp;

        /// <summary>
        /// The current UTC time in DateFormat. Two calls within the same millisecond get
        /// consecutive milliseconds, so ids never repeat.
        /// </summary>
        public string GetNewOrderID()
        {
            lock (_sync)
            {
                var now = DateTime.UtcNow;
                if (now <= _lastStamp)
                {
                    now = _lastStamp.AddMilliseconds(1);
                }

                _lastStamp = now;
                return now.ToString(DateFormat, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Same form as an order id, marked as a cancel request.
        /// </summary>
        public string GetNewCancelOrderId() => $"C{GetNewOrderID()}";
}
}
