using FenvaRex.Domain.Enums;

namespace FenvaRex.Mobile.Core.Factories.Options
{
    /// <summary>
    /// The ticket's build of its knockout option: the side it is built for, dropped when the market changes.
    /// </summary>
    public partial class KnockoutTransactionOptionFactory
    {
        /// <summary>
        /// The side the option was last built for; null until it is built.
        /// </summary>
        public Direction? BuiltForDirection { get; private set; }

        public void CreateFromOptions(Direction direction) => BuiltForDirection = direction;

        public void Rebuild() => BuiltForDirection = null;
    }
}
