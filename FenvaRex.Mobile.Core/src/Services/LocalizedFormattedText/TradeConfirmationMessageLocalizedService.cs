/*
 * Configures the older formatted-text base for trade and order confirmation messages built from
 * confirmation prepare parameters. It lists six placeholders: direction, quantity, quantity in
 * lots, market, knockout level and price. It also supplies the trade and order connector base
 * keys, which the base constructor localizes, and Secondary as the default label style.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Converters.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Base;
using FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Interfaces;

namespace FenvaRex.Mobile.Core.Services.LocalizedFormattedText
{
    public partial class
        TradeConfirmationMessageLocalizedService : LocalizedFormattedTextServiceBase<ITradeOrderConfirmationMessagePrepareParams>,
            ITradeConfirmationMessageLocalizedService
    {
        /// <summary>
        /// Each placeholder keeps its braces, so "{Quantity}" never matches inside
        /// "{QuantityLots}", because the closing brace differs from the letter that follows in the
        /// longer key.
        /// </summary>
        private const string TradeConfirmationLabelDirectionKey = "{Direction}";
        private const string TradeConfirmationLabelQuantityKey = "{Quantity}";
        private const string TradeConfirmationLabelQuantityLotsKey = "{QuantityLots}";
        private const string TradeConfirmationKnockoutLevelKey = "{KnockoutLevel}";
        private const string TradeConfirmationLabelMarketKey = "{Market}";
        private const string TradeConfirmationLabelPriceKey = "{Price}";

        /// <summary>
        /// These keys are resolved through the localization provider in the base constructor; the
        /// stored connectors are the plain-text translations, not these keys.
        /// </summary>
        private const string TradeConfirmationLabelConnectorBaseKey = "TradeConfirmationLabelConnector";
        private const string OrderConfirmationLabelConnectorBaseKey = "OrderConfirmationLabelConnector";

        private readonly IQuantityToLotsStringConverter _quantityToLotsStringConverter;
        private readonly IInterestingItemsRepository _interestingItemsRepository;

        /// <summary>
        /// A new array is built on each read, holding all six placeholders.
        /// </summary>
        protected override IList<string> TextPartsKeys =>
            new[]
            {
                TradeConfirmationLabelDirectionKey,
                TradeConfirmationLabelQuantityKey,
                TradeConfirmationLabelQuantityLotsKey,
                TradeConfirmationLabelMarketKey,
                TradeConfirmationKnockoutLevelKey,
                TradeConfirmationLabelPriceKey
            };

        protected override IList<string> TextConnectorsBaseKeys =>
            new[]
            {
                TradeConfirmationLabelConnectorBaseKey,
                OrderConfirmationLabelConnectorBaseKey
            };

        protected override LabelStyle DefaultLabelStyle => LabelStyle.Secondary;
    }
}
