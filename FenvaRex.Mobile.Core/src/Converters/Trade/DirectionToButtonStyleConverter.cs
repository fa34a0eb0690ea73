/*
 * Maps a trade direction to a button style: Sell gets the sell style, and every other direction
 * gets the buy style.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Trade
{
    public class DirectionToButtonStyleConverter
        : MvxValueConverter<Direction, ButtonStyle>
    {
        protected override ButtonStyle Convert(Direction value) => value == Direction.Sell ? ButtonStyle.Sell : ButtonStyle.Buy;
    }
}
