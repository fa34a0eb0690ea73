/*
 * Keeps a formatted-decimal factory and a formatted-text factory for preparing order-confirmation
 * message parameters. The constructor takes them in the opposite order to the field declarations
 * and only stores them.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Transactions
{
    public partial class TradeOrderConfirmationMessagePrepareParamsFactory : ITradeOrderConfirmationMessagePrepareParamsFactory
    {
        private readonly IFormattedTextFactory _formattedTextFactory;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeOrderConfirmationMessagePrepareParamsFactory(
            IFormattedDecimalFactory formattedDecimalFactory,
            IFormattedTextFactory formattedTextFactory)
        {
            _formattedDecimalFactory = formattedDecimalFactory;
            _formattedTextFactory = formattedTextFactory;
        }
    }
}
