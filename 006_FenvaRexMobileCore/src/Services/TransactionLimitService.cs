using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Providers.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// Works out stop-loss and take-profit limits, passing knockout products to their own
    /// calculator and all other products to the standard one.
    /// </summary>
    public class TransactionLimitService : ITransactionLimitService
    {
        private readonly IStopLossTakeProfitCalculator _stopLossTakeProfitCalculator;
        private readonly IKnockoutStopLossTakeProfitCalculator _knockoutStopLossTakeProfitCalculator;

        /// <summary>
        /// Divisor that turns a percentage into a fraction; for example, 5 / OneHundred gives 0.05
        /// of the price.
        /// </summary>
        private const int OneHundred = 100;

        public TransactionLimitService(IStopLossTakeProfitCalculator stopLossTakeProfitCalculator, IKnockoutStopLossTakeProfitCalculator knockoutStopLossTakeProfitCalculator)
        {
            _stopLossTakeProfitCalculator = stopLossTakeProfitCalculator;
            _knockoutStopLossTakeProfitCalculator = knockoutStopLossTakeProfitCalculator;
        }

    }

}
