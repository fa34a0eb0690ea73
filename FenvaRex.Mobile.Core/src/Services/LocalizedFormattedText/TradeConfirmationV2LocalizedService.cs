/*
 * Configures the second-generation formatted-text base for trade confirmations built from V2
 * confirmation parameters. Unlike the older services, its part keys are bare names without braces.
 * It keeps a currency repository and a mutable price field, so a value stored in _price stays with
 * the instance between calls.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Base;
using FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Interfaces;

namespace FenvaRex.Mobile.Core.Services.LocalizedFormattedText
{
    public partial class
        TradeConfirmationV2LocalizedService : LocalizedFormattedTextServiceV2Base<ITradeOrderV2ConfirmationViewModelParamsBase>,
            ITradeConfirmationV2LocalizedService
    {
        private const string DirectionKey = "Direction";
        private const string QuantityKey = "Quantity";
        private const string MarketKey = "Market";
        private const string PriceKey = "Price";
        private const string CurrencySymbolKey = "CurrencySymbol";

        private readonly ICurrencyRepository _currencyRepository;
        private IFormattedDecimal _price;

        protected override LabelStyle DefaultLabelStyle => LabelStyle.Secondary;
    }
}
