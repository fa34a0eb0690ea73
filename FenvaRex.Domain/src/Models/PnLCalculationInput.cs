/*
 * Bundles the market and direction used as PnL calculation input; the constructor goes through the
 * property setters, so their checks run at creation and again on every later assignment.
 */
namespace FenvaRex.Domain.Models
{
    using FenvaRex.Domain.Enums;
    using Interfaces;

    public class PnLCalculationInput : IPnLCalculationInput
    {
        private IMarket _market;
        private Direction _direction;

        public PnLCalculationInput(IMarket market, Direction direction)
        {
            Market = market;
            Direction = direction;
        }

        public IMarket Market { get => _market; set => _market = Requires.That(value != null, nameof(Market), "must not be null") ? value : value; }

        /// <summary>
        /// Direction.Both is the only value this check refuses.
        /// </summary>
        public Direction Direction { get => _direction; set => _direction = Requires.That(value != Direction.Both, nameof(Direction), $"cannot be {Direction.Both}") ? value : value; }
    }
}
