/*
 * Fills the close screen's placeholders: the market key gets the positions' market name and the
 * price key their formatted opening price, both in the market-price style, while connectors
 * between them take the normal trade-info style.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.Converters.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;

namespace FenvaRex.Mobile.Core.Services.LocalizedFormattedText
{
    /// <summary>
    /// The close screen's trade info: the positions' market name and their opening price.
    /// </summary>
    public partial class ClosePositionTradeInfoLocalizedService
    {
        public ClosePositionTradeInfoLocalizedService(ILocalizationProvider localizationProvider,
            IQuantityToLotsStringConverter quantityToLotsStringConverter)
            : base(localizationProvider)
        {
            _quantityToLotsStringConverter = quantityToLotsStringConverter;
        }

        protected override LabelStyle ConnectorLabelStyle => LabelStyle.ClosePositionTradeInfoNormal;

        /// <summary>
        /// An unknown key, a missing market or opening price, or an empty value adds nothing and
        /// returns false, so that placeholder drops out of the text; param itself must not be null.
        /// </summary>
        protected override bool TryGetStyledTextFromTextPartKey(List<IStyledTextBase> styledTexts, string textPartKey, IPositionsAggregate param)
        {
            var text = textPartKey switch
            {
                ClosePositionTradeInfoMarketKey => param.Market?.Name,
                ClosePositionTradeInfoPriceKey => param.OpenPrice?.FormattedValue,
                _ => null
            };
            if (string.IsNullOrEmpty(text))
                return false;

            styledTexts.Add(StyledTextFactory.Create(text, LabelStyle.ClosePositionTradeInfoMarketPrice));
            return true;
        }
    }
}
