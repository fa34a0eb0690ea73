/*
 * Chooses the profit-and-loss calculator for a market. The three calculators are injected once, so
 * every call returns one of these shared instances instead of a new one.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Enums;
namespace FenvaRex.Domain.Factories
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using SOLRIRO.FenvaRex.Common;
    using FenvaRex.Domain.Calculators.Interfaces;
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Repositories.Interfaces;

    #endregion

    [SingleInstanceIoCRegistration(false)]
    public class PositionPnLCalculatorFactory : IPositionPnLCalculatorFactory
    {
        private readonly IPositionPnLCalculator _positionPnLCalculator;

        private readonly ICryptoPositionPnLCalculator _cryptoPositionPnLCalculator;

        private readonly ICashEquityPositionPnLCalculator _cashEquityPositionPnLCalculator;

        private readonly IUserRepository _userRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionPnLCalculatorFactory(
            IPositionPnLCalculator positionPnLCalculator,
            ICryptoPositionPnLCalculator cryptoPositionPnLCalculator,
            ICashEquityPositionPnLCalculator cashEquityPositionPnLCalculator,
            IUserRepository userRepository)
        {
            _positionPnLCalculator = positionPnLCalculator;
            _cryptoPositionPnLCalculator = cryptoPositionPnLCalculator;
            _cashEquityPositionPnLCalculator = cashEquityPositionPnLCalculator;
            _userRepository = userRepository;
        }
    

        public IPnLCalculator Create(IMarket market)
        {
            // The crypto check runs first, so a crypto market goes to the crypto calculator even
            // if its settings type is Cash.
            if (market.IsCryptoMarket())
                return _cryptoPositionPnLCalculator;
            // A non-crypto market uses the cash-equity calculator only when its settings type is
            // Cash. Every other settings type uses the general position calculator.
            return market.MarketSettingsType == MarketSettingsType.Cash ? _cashEquityPositionPnLCalculator : _positionPnLCalculator;
        }
    }
}
