using FenvaRex.Domain.Enums;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters
{
    /// <summary>
    /// The side the knockout ticket opens on, and whether it is fixed.
    /// </summary>
    public class KnockoutMarketDirectionViewModelParams
    {
        public KnockoutMarketDirectionViewModelParams(Direction direction, bool isDirectionReadOnly)
        {
            Direction = direction;
            IsDirectionReadOnly = isDirectionReadOnly;
        }

        public Direction Direction { get; }

        public bool IsDirectionReadOnly { get; }
    }
}
