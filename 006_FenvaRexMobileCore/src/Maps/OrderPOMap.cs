using SOLRIRO.Common;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Orders;
using Mapster;

namespace FenvaRex.Mobile.Core.Maps
{
    /// <summary>
    /// Maps orders to OrderPO, with display text coming from the formatted text factories.
    /// </summary>
    public class OrderPOMap : IMap
    {
        private readonly IFormattedTextFactory _formattedTextFactory;
        private readonly IOrderDetailsFormattedTextFactory _orderDetailsFormattedTextFactory;
        private readonly IUserRepository _userRepository;

        public OrderPOMap(IFormattedTextFactory formattedTextFactory, IOrderDetailsFormattedTextFactory orderDetailsFormattedTextFactory, IUserRepository userRepository)
        {
            _formattedTextFactory = formattedTextFactory;
            _orderDetailsFormattedTextFactory = orderDetailsFormattedTextFactory;
            _userRepository = userRepository;
        }

        public void Register()
        {
            // The Category mapping casts the source to ITradingOrder, so an IOrder that is not an
            // ITradingOrder throws an InvalidCastException.
            TypeAdapterConfig<Domain.Models.Interfaces.IOrder, OrderPO>
                .NewConfig()
                .Map(destination => destination.Type,
                    source => _formattedTextFactory.ToOrderTypePO(source.Type))
                .Map(destination => destination.Category,
                    source => _formattedTextFactory.ToOrderCategoryPO(((Domain.Models.Interfaces.ITradingOrder)source).Category))
                .Map(destination => destination.Quantity,
                    source => _formattedTextFactory.ToQuantity(source.Quantity, source.Direction))
                .Map(destination => destination.Direction,
                    source => _formattedTextFactory.ToTradeDirectionPO(source.Direction, TradeDirectionAppearanceType.Short))
                .AfterMapping((source, destination) =>
                {
                    // The detail rows follow the current user's selected preferences, read each
                    // time an order is mapped.
                    destination.DetailsByOrderType = _orderDetailsFormattedTextFactory.ToPoList(source, _userRepository.DefaultUserAccountUserPreferences.Selected);

                    // Orders from TradeAndEntry, FromPositions or EntryPointDeal are marked
                    // read-only.
                    destination.IsReadOnly = source.Category.Equals(TradingOrderCategories.TradeAndEntry) ||
                                             source.Category.Equals(TradingOrderCategories.FromPositions)
                                             || source.Type.Equals(OrderTypes.EntryPointDeal);
                });
        }
    }
}
