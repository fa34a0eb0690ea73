/*
 * Knockout variant of the direction selector. The two buttons carry fixed open and close captions
 * instead of live bid and offer prices. Both price slots are built from one stored knockout level
 * coloured green.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ServiceAdapters.Factories.Interfaces;
using FenvaRex.Mobile.Core.Themes.ColorDefinitions;

namespace FenvaRex.Mobile.Core.PresentationObjects.Trade
{
    /// <summary>
    /// Represents an implementation of <see cref="MarketDirectionSelectionPO"/> 
    /// which doesn't display prices, but displays the knockout level instead.
    /// </summary>
    public class KnockoutOpenClosePriceSelectionPO : MarketDirectionSelectionPO
    {
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        /// <summary>
        /// Stays null until SelectedKnockoutLevel is set. That setter raises no change
        /// notification, so bound views see a new level only when another refresh is raised.
        /// </summary>
        private decimal? _selectedKnockoutLevel;

        public KnockoutOpenClosePriceSelectionPO
            (IMarketPO marketPO
            , TransactionOutput transactionOutput
            , IFormattedDecimalFactory formattedDecimalFactory)
            : base(marketPO, transactionOutput)
        {
            _formattedDecimalFactory = formattedDecimalFactory;
        }

        /// <summary>
        /// Sets the knockout level to display.
        /// </summary>
        public decimal? SelectedKnockoutLevel { get => _selectedKnockoutLevel; set => _selectedKnockoutLevel = value; }

        public override string BuyLabelText => Resources.Strings.Instrument_KnockoutType_Open;

        public override string SellLabelText => Resources.Strings.Instrument_KnockoutType_Close;

        /// <summary>
        /// Unlike the base getter, this ignores ForceHideSpreadValue. The inherited setter still
        /// sets that flag, so setting this to false disables the buttons through ButtonsDisabled
        /// while this value keeps following the market's spread text.
        /// </summary>
        public override bool IsSpreadValueVisible => MarketPO.FormattedSpreadValueText.GetIsVisible();

        /// <summary>
        /// Both sides use the same level and colour, and each read asks the factory for a new
        /// formatted value.
        /// </summary>
        protected override IFormattedDecimal BuyPrice => _formattedDecimalFactory.Create(_selectedKnockoutLevel, firstColor:  NullableColor.Green);
        protected override IFormattedDecimal SellPrice => _formattedDecimalFactory.Create(_selectedKnockoutLevel, firstColor: NullableColor.Green);
    }
}
