using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Domain.Models.Interfaces;
using System;
using Mapster;
using TradingPosition = FenvaRex.Domain.Models.Interfaces.ITradingPosition;

namespace FenvaRex.Mobile.Core.Maps
{
    /// <summary>
    /// Maps trading positions to PositionPO and picks the profit and loss source once, when the
    /// mapping is registered.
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
            // The preference is read once, in Register, so later changes to IsIgNews do not apply
            // until the mapping is registered again.
            Func<TradingPosition, decimal> unrealisedProfitLossCalculationDelegate;

            if (_userRepository.DefaultUserAccountUserPreferences.Selected.IsIgNews)
            {
                // The cast requires every position to be an IDmaStandardTradingPosition while
                // IsIgNews is set; any other position throws.
                unrealisedProfitLossCalculationDelegate = tradingPosition => ((IDmaStandardTradingPosition)tradingPosition).GetUnrealisedProfitLoss();
            }
            else
            {
                unrealisedProfitLossCalculationDelegate = tradingPosition => tradingPosition.UnrealisedProfitLoss;
            }

            TypeAdapterConfig<TradingPosition, PositionPO>
                .NewConfig()
                .Map(destination => destination.PositionDirection, source => _formattedTextFactory.ToTradeDirectionPO(source.Direction ?? TradeDirection.Undefined, TradeDirectionAppearanceType.Short))
                .Map(destination => destination.UnrealisedProfitLoss, source => unrealisedProfitLossCalculationDelegate(source))
                .Map(destination => destination.UnrealisedProfitLossCurrency, source => source.UnrealisedProfitLoss)
                .Map(destination => destination.IsGoodAfterExpiryDate, source => source.ExpiryDateTime == Domain.Constants.Expiries.GoodAfterExpiryDate)
                .AfterMapping((source, destination) =>
                {
                    // Runs after the member mapping, so TimeOffset is already set. For example
                    // 09:00 with an offset of +02:00 is shown as 11:00.
                    destination.OpenDateTime = destination.OpenDateTime + destination.TimeOffset;
                });
        }
    }
}
