/*
 * Maps a trade direction to a small trade button style: Sell gets the small sell style, and every
 * other direction gets the small buy style.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Trade
{
    public class DirectionToMiniTradeButtonStyleConverter
        : MvxValueConverter<Direction, ButtonStyle>
    {
        protected override ButtonStyle Convert(Direction value) => value == Direction.Sell ? ButtonStyle.SmallSell : ButtonStyle.SmallBuy;
    }
}
