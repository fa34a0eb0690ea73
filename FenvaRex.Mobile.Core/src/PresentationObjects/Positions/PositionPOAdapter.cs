using System.ComponentModel;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Positions
{
    /// <summary>
    /// The position row of a trade confirmation: the position's row with its stop and limit texts,
    /// following the row's (and so the position's) changes while subscribed. Wrapped again over the
    /// associated positions when the trade opens from a fully closed position.
    /// </summary>
    public class PositionPOAdapter : POBase
    {
        private readonly IPositionPO _positionPO;
        private string _stopLimitPriceFormatted;
        private string _trailingStopDescription;

        public PositionPOAdapter(IPositionPO positionPO)
        {
            _positionPO = positionPO;
            var position = positionPO.Position;
            StopLimitPriceFormatted = FormatStopLimit(position);
            TrailingStopDescription = position.StopOrder?.TrailingDistance?.FormattedValue ?? PresentationObjectsHelper.NotSettedString;
        }

        public PositionPOAdapter(IAssociatedPositionsPO associatedPositionsPO, PositionPOAdapter positionPO)
            : this(positionPO.PositionPO)
        {
            AssociatedPositionsPO = associatedPositionsPO;
        }

        public IPositionPO PositionPO => _positionPO;

        public IPosition Position => _positionPO.Position;

        public Domain.Enums.Direction Direction => Position.Direction;

        public IMarket Market => _positionPO.Market;

        public IAssociatedPositionsPO AssociatedPositionsPO { get; }

        public string StopLimitPriceFormatted { get => _stopLimitPriceFormatted; set => SetProperty(ref _stopLimitPriceFormatted, value); }

        public string TrailingStopDescription { get => _trailingStopDescription; set => SetProperty(ref _trailingStopDescription, value); }

        public bool Subscribed => _positionPO.Subscribed;

        /// <summary>
        /// Follows the position's changes: the row subscribes to them and its changes are raised here.
        /// </summary>
        public void SubscribeUpdateEvent()
        {
            if (_positionPO.Subscribed)
                return;
            _positionPO.PropertyChanged += PositionPOOnPropertyChanged;
            (_positionPO as PositionPO)?.Subscribe();
        }

        public void UnsubscribeUpdateEvent()
        {
            _positionPO.PropertyChanged -= PositionPOOnPropertyChanged;
            (_positionPO as PositionPO)?.Unsubscribe();
        }

        private void PositionPOOnPropertyChanged(object sender, PropertyChangedEventArgs e) => RaisePropertyChanged(e.PropertyName);

        private static string FormatStopLimit(IPosition position)
        {
            var stop = position.StopOrder?.TriggerPrice?.FormattedValue;
            var limit = position.LimitOrder?.TriggerPrice?.FormattedValue;
            if (stop == null && limit == null)
                return PresentationObjectsHelper.NotSettedString;
            return $"{stop ?? PresentationObjectsHelper.NotSettedString} / {limit ?? PresentationObjectsHelper.NotSettedString}";
        }
    }
}
