/*
 * Configures the older formatted-text base for close-position trade info built from a positions
 * aggregate. It supplies market and price placeholders, the buy and sell connector base keys that
 * the base constructor localizes, and HeaderTransparentOpen as the default label style. Building
 * each part is left to TryGetStyledTextFromTextPartKey, which the base declares abstract.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Converters.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Base;
using FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Mobile.Core.Services.LocalizedFormattedText
{
    public partial class ClosePositionTradeInfoLocalizedService : LocalizedFormattedTextServiceBase<IPositionsAggregate>,
        IClosePositionTradeInfoLocalizedService
    {
        /// <summary>
        /// These placeholders are matched in the localized text with their braces included and case
        /// ignored.
        /// </summary>
        private const string ClosePositionTradeInfoMarketKey = "{Market}";
        private const string ClosePositionTradeInfoPriceKey = "{Price}";

        /// <summary>
        /// These are base keys, not displayed text: the base constructor passes each one to the
        /// localization provider and keeps the plain result as a connector.
        /// </summary>
        private const string ClosePositionBuyTradeInfoFormatConnectorBaseKey =
            "ClosePositionBuyTradeInfoFormatConnector";

        private const string ClosePositionSellTradeInfoFormatConnector1BaseKey =
            "ClosePositionSellTradeInfoFormatConnector";

        private readonly IQuantityToLotsStringConverter _quantityToLotsStringConverter;

        /// <summary>
        /// A new array is built on every read, so changes made to a returned list do not carry over
        /// to the next read.
        /// </summary>
        protected override IList<string> TextPartsKeys =>
            new[]
            {
                ClosePositionTradeInfoMarketKey,
                ClosePositionTradeInfoPriceKey
            };

        protected override IList<string> TextConnectorsBaseKeys =>
            new[]
            {
                ClosePositionBuyTradeInfoFormatConnectorBaseKey,
                ClosePositionSellTradeInfoFormatConnector1BaseKey
            };

        protected override LabelStyle DefaultLabelStyle => LabelStyle.HeaderTransparentOpen;
    }
}
