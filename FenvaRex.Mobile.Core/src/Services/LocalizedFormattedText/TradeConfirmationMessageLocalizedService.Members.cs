/*
 * Fills the trade and order confirmation's placeholders from the prepare parameters, each kind of
 * value in its own confirmation style, and styles the connectors between them with the connector
 * style.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Converters.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

namespace FenvaRex.Mobile.Core.Services.LocalizedFormattedText
{
    /// <summary>
    /// The confirmation's parts: the side, the quantity (in lots on an FX market), the market's name, the knockout
    /// level of a knockout and the price, each in the message's own style.
    /// </summary>
    public partial class TradeConfirmationMessageLocalizedService
    {
        public TradeConfirmationMessageLocalizedService(ILocalizationProvider localizationProvider,
            IQuantityToLotsStringConverter quantityToLotsStringConverter, IInterestingItemsRepository interestingItemsRepository)
            : base(localizationProvider)
        {
            _quantityToLotsStringConverter = quantityToLotsStringConverter;
            _interestingItemsRepository = interestingItemsRepository;
        }

        protected override LabelStyle ConnectorLabelStyle => LabelStyle.TradeOrderConfirmationMessageConnectors;

        /// <summary>
        /// A part whose value the parameters lack (no knockout level on a trade, no lots off an FX market) is left out.
        /// </summary>
        protected override bool TryGetStyledTextFromTextPartKey(List<IStyledTextBase> styledTexts, string textPartKey,
            ITradeOrderConfirmationMessagePrepareParams param)
        {
            switch (textPartKey)
            {
                case TradeConfirmationLabelDirectionKey:
                    // The direction's enum name is itself a localization key, so a new direction
                    // value needs a resource of the same name.
                    return Add(styledTexts, LocalizationProvider[param.Direction.ToString()], LabelStyle.TradeOrderConfirmationMessageDirection);
                case TradeConfirmationLabelQuantityKey:
                    // Quantity and quantity-in-lots are exclusive: off FX only this key shows, on
                    // FX only the lots key, so one template can carry both.
                    return !param.IsFxMarket && Add(styledTexts, param.Quantity, LabelStyle.TradeOrderConfirmationMessageQuantityMarketPrice);
                case TradeConfirmationLabelQuantityLotsKey:
                    // The null check comes first because the interpolation reads FormattedValue; a
                    // quantity formatted as 2 becomes "2" followed by a space and the text of the
                    // Lots key.
                    return param.IsFxMarket && param.Quantity != null
                        && Add(styledTexts, $"{param.Quantity.FormattedValue} {LocalizationProvider["Lots"]}", LabelStyle.TradeOrderConfirmationMessageQuantityMarketPrice);
                case TradeConfirmationLabelMarketKey:
                    if (param.MarketName == null)
                        return false;
                    // Each part of the already styled market name keeps its content but is
                    // restyled as the market name; the case returns true even when every part is
                    // empty and nothing is added.
                    foreach (var part in param.MarketName.StyledTexts)
                        Add(styledTexts, part.Content, LabelStyle.TradeOrderConfirmationMessageMarketName);
                    return true;
                case TradeConfirmationKnockoutLevelKey:
                    // Off a knockout the level is never shown, even if one is selected.
                    return param.IsKnockout && Add(styledTexts, param.SelectedKnockoutLevel, LabelStyle.TradeOrderConfirmationMessageQuantityMarketPrice);
                case TradeConfirmationLabelPriceKey:
                    return Add(styledTexts, param.Price, LabelStyle.TradeOrderConfirmationMessageQuantityMarketPrice);
                default:
                    return false;
            }
        }

        /// <summary>
        /// A null value counts as missing and adds nothing.
        /// </summary>
        private static bool Add(List<IStyledTextBase> styledTexts, IFormattedDecimal value, LabelStyle style) =>
            value != null && Add(styledTexts, value.FormattedValue, style);

        private static bool Add(List<IStyledTextBase> styledTexts, string text, LabelStyle style)
        {
            // An empty text adds no part, so the caller's false lets the placeholder drop out.
            if (string.IsNullOrEmpty(text))
                return false;
            styledTexts.Add(StyledTextFactory.Create(text, style));
            return true;
        }
    }
}
