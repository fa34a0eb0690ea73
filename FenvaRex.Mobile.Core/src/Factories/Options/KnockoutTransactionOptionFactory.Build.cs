using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Options
{
    /// <summary>
    /// The ticket's build of its knockout option: the option of a knockout market for the side traded,
    /// dropped when the market changes.
    /// </summary>
    public partial class KnockoutTransactionOptionFactory
    {
        /// <summary>
        /// The side the option was last built for; null until it is built.
        /// </summary>
        public Direction? BuiltForDirection { get; private set; }

        /// <summary>
        /// A knockout market's option, its trigger level at the market's price for the side (the bid for a buy,
        /// the offer for a sell); any other market has none.
        /// </summary>
        public IKnockoutTransactionOption CreateFromOptions(IMarket market, Direction direction, decimal? quantity)
        {
            BuiltForDirection = direction;
            if (market?.IsKnockout != true)
            {
                return null;
            }

            var option = new KnockoutTransactionOption();
            SetInitialValues(option, market, direction, quantity, direction == Direction.Buy ? market.Bid : market.Offer);
            return option;
        }

        public void Rebuild() => BuiltForDirection = null;
    }
}
