/*
 * Turns a position into formatted text showing its market name. A formatted-text factory arrives
 * through IInjector and is stored in a field, while Convert builds the text directly with the
 * FormattedText constructor. A null position, or a position whose Market is null, yields null, so
 * the bound label gets no text instead of throwing on the name lookup.
 */
using MvvmCross.Converters;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.Enums.FormattedText;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Converters.Market
{
    public class MarketNamePositionsFormattedTextConverter : MvxValueConverter<IPositionPO, FormattedText>, IInjector<IFormattedTextFactory>
    {
        private IFormattedTextFactory _formattedTextFactory;
        private MarketNameFormattedTextConverter _marketNameFormattedTextConverter;

        public void Inject(IFormattedTextFactory formattedTextFactory)
        {
            _formattedTextFactory = formattedTextFactory;
        }

        /// <summary>
        /// The position's market name, in the cells' market-name style.
        /// </summary>
        protected override FormattedText Convert(IPositionPO value) =>
            value?.Market == null ? null : new FormattedText(value.Market.Name, LabelStyle.CellMarketName);
    }
}
