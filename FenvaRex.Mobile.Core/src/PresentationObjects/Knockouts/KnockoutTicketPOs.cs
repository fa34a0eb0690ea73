using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Actions.ActionsParameters;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Knockouts
{
    /// <summary>
    /// The knockout ticket's title: the market's name.
    /// </summary>
    public class KnockoutMarketNamePO : POBase
    {
        private string _instrument;

        public string Instrument
        {
            get => _instrument;
            set => SetProperty(ref _instrument, value);
        }
    }

    /// <summary>
    /// The knockout ticket's toolbar: the market's spread.
    /// </summary>
    public class KnockoutToolbarPO : POBase
    {
        private decimal? _value;

        public decimal? Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }
    }

    /// <summary>
    /// The knockout ticket's buy/sell control: the side, and whether the user may change it.
    /// </summary>
    public class KnockoutMarketDirectionPO : POBase
    {
        private Direction _direction;
        private bool _isReadOnly;

        public Direction Direction
        {
            get => _direction;
            set => SetProperty(ref _direction, value);
        }

        public bool IsReadOnly
        {
            get => _isReadOnly;
            set => SetProperty(ref _isReadOnly, value);
        }

        public void LoadFromViewModel(KnockoutMarketDirectionViewModelParams parameter)
        {
            Direction = parameter.Direction;
            IsReadOnly = parameter.IsDirectionReadOnly;
        }
    }
}
