/*
 * Holds the services used to summarize a transaction for display: total-value calculators for
 * cash-equity and for crypto, a formatted-decimal factory, device information and a
 * decimal-to-currency string converter. The constructor only stores them in readonly fields, so
 * one factory instance keeps the same services for its whole life.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Converters.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects
{
    public partial class TransactionSummaryPOFactory : ITransactionSummaryPOFactory
    {
        private readonly ICashEquityTotalValueCalculator _cashEquityTotalValueCalculator;
        /// <summary>
        /// Crypto totals have their own calculator beside the cash-equity one.
        /// </summary>
        private readonly ICryptoTotalValueCalculator _cryptoTotalValueCalculator;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        private readonly IDeviceInfoService _deviceInfoService;
        /// <summary>
        /// Turns decimal amounts into currency strings, separately from the formatted-decimal
        /// factory above.
        /// </summary>
        private readonly IDecimalToCurrencyStringConverter _decimalToCurrencyStringConverter;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TransactionSummaryPOFactory(
            ICashEquityTotalValueCalculator cashEquityTotalValueCalculator,
            ICryptoTotalValueCalculator cryptoTotalValueCalculator,
            IFormattedDecimalFactory formattedDecimalFactory,
            IDeviceInfoService deviceInfoService,
            IDecimalToCurrencyStringConverter decimalToCurrencyStringConverter)
        {
            _cashEquityTotalValueCalculator = cashEquityTotalValueCalculator;
            _cryptoTotalValueCalculator = cryptoTotalValueCalculator;
            _formattedDecimalFactory = formattedDecimalFactory;
            _deviceInfoService = deviceInfoService;
            _decimalToCurrencyStringConverter = decimalToCurrencyStringConverter;
        }
    }
}
