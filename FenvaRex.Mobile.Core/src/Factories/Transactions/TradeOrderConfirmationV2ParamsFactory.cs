/*
 * Keeps a formatted-decimal factory and the account currency's decimal digits, read once from the
 * currency repository at construction.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Transactions
{
    public partial class TradeOrderConfirmationV2ParamsFactory : ITradeOrderConfirmationV2ParamsFactory
    {
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        private readonly int _accountCurrencyDecimalPlaces;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeOrderConfirmationV2ParamsFactory(
            IFormattedDecimalFactory formattedDecimalFactory,
            ICurrencyRepository currencyRepository)
        {
            _formattedDecimalFactory = formattedDecimalFactory;
            // The account currency must be found when this factory is built; a null result throws
            // here, and later changes to it are not picked up.
            _accountCurrencyDecimalPlaces = currencyRepository.FindAccountCurrency().DecimalDigits;
        }
    }
}
