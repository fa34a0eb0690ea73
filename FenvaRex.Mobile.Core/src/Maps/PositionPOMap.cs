using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using System;
using Mapster;
using TradingPosition = FenvaRex.Domain.Models.Interfaces.IPosition;

namespace FenvaRex.Mobile.Core.Maps
{
    /// <summary>
    /// Maps domain positions to PositionPO rows.
    /// </summary>
    public class PositionPOMap : IMap
    {
        private readonly IFormattedTextFactory _formattedTextFactory;
        private readonly IOrderDetailsFormattedTextFactory _orderDetailsFormattedTextFactory;
        private readonly IUserRepository _userRepository;

        public PositionPOMap(IFormattedTextFactory formattedTextFactory, IOrderDetailsFormattedTextFactory orderDetailsFormattedTextFactory, IUserRepository userRepository)
        {
            _formattedTextFactory = formattedTextFactory;
            _orderDetailsFormattedTextFactory = orderDetailsFormattedTextFactory;
            _userRepository = userRepository;
        }

        public void Register()
        {
            // PositionPO takes the position and its factories in its constructor, which also sets
            // the direction, prices and profit and loss from the position's last change; its stop
            // and limit labels take the order rows' "SL" and "TP" texts.
            TypeAdapterConfig<TradingPosition, PositionPO>
                .NewConfig()
                .MapWith(source => WithShortTextKeys(new PositionPO(source, _formattedTextFactory, _orderDetailsFormattedTextFactory, _userRepository.GetUser().Roles)));
            TypeAdapterConfig<TradingPosition, IPositionPO>
                .NewConfig()
                .MapWith(source => WithShortTextKeys(new PositionPO(source, _formattedTextFactory, _orderDetailsFormattedTextFactory, _userRepository.GetUser().Roles)));
        }

        private static PositionPO WithShortTextKeys(PositionPO position)
        {
            position.SetLimitShortTextKey(AppResources.AssociatedLimitShortLabel);
            position.SetStopShortTextKey(AppResources.AssociatedStopShortLabel);
            return position;
        }
    }
}
